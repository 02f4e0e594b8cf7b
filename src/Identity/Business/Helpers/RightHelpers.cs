/*
 * Gets a user's right codes in one application by keeping that application's rights whose ids the
 * user was granted; no grants give an empty list.
 */
namespace GALREVAN.Identity.Business.Helpers;

public static class RightHelpers
{
    public static async Task<List<string>> GetRightCodes(this UserPasswordModel user, Guid applicationId, IRightHandler rightHandler, IRightMapUserHandler rightMapUserHandler)
    {
        var rightIds = (await rightMapUserHandler.GetByUserAsync(user.Id)).ConvertAll(m => m.RightId);
        return (await rightHandler.GetByApplicationAsync(applicationId)).FindAll(r => rightIds.Contains(r.Id)).ConvertAll(r => r.Code);
    }
}
