/*
 * Holds typed settings for the signing secret, token lifetimes in minutes, the failed-login limit
 * and the data file.
 */
namespace GALREVAN.Identity.Configs;

public class AppSettings
{
    public string Secret { get; set; }
    public int TokenMinutes { get; set; }
    public int RememberMeTokenMinutes { get; set; }
    public int MaxFailedLogin { get; set; }
    public string DataFile { get; set; }
}
