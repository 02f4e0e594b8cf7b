/*
 * Holds login refusal rules, each returning a message to refuse or null to allow.
 */
using GALREVAN.Identity.Configs;

namespace GALREVAN.Identity.Business.Services.UserPrivilegeCheck;

public interface IUserPrivilegeCheck
{
    string Check(UserPasswordModel user);
}

public class PrivilegeCheckPasswordExpired : IUserPrivilegeCheck
{
    /// <summary>
    /// A null expiry makes the lifted comparison false, so that password never expires.
    /// </summary>
    public string Check(UserPasswordModel user) => user.PasswordExpiredDate < DateTime.UtcNow ? "Password expired" : null;
}

public class PrivilegeCheckLoginFailedPass(AppSettings appSettings) : IUserPrivilegeCheck
{
    /// <summary>
    /// A MaxFailedLogin of zero refuses every user.
    /// </summary>
    public string Check(UserPasswordModel user) => user.FailedCount >= appSettings.MaxFailedLogin ? "Too many failed sign-ins" : null;
}
