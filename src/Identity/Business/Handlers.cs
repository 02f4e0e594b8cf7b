/*
 * Answers read-only queries over the singleton identity data. One class implements all four
 * handler interfaces, and each method filters one list and wraps the result in a completed task.
 */
using GALREVAN.Framework.Common.Responses;

namespace GALREVAN.Identity.Business;

public interface IUserHandler
{
    Task<Response> FindAsync(Guid id);
}

public interface IRightHandler
{
    Task<List<BaseRightModelOfUser>> GetByApplicationAsync(Guid applicationId);
}

public interface IRightMapUserHandler
{
    Task<List<RightMapUserModel>> GetByUserAsync(Guid userId);
}

public interface INavigationHanlder
{
    Task<List<NavigationModel>> GetByRightCodesAsync(Guid applicationId, List<string> rightCodes);
}

public class IdentityDataHandler(IdentityData data) : IUserHandler, IRightHandler, IRightMapUserHandler, INavigationHanlder
{
    /// <summary>
    /// A missing id yields a 404 error response rather than null; the cast gives both branches the
    /// common Response type.
    /// </summary>
    public Task<Response> FindAsync(Guid id) => Task.FromResult(data.Users.Find(u => u.Id == id) is { } user
        ? new ResponseObject<UserPasswordModel>(user)
        : (Response)new ResponseError(404, "User not found"));

    public Task<List<BaseRightModelOfUser>> GetByApplicationAsync(Guid applicationId) =>
        Task.FromResult(data.Rights.FindAll(r => r.ApplicationId == applicationId));

    public Task<List<RightMapUserModel>> GetByUserAsync(Guid userId) =>
        Task.FromResult(data.RightMapUsers.FindAll(m => m.UserId == userId));

    /// <summary>
    /// A navigation must match the application and one of the given codes; an empty code list
    /// returns nothing.
    /// </summary>
    public Task<List<NavigationModel>> GetByRightCodesAsync(Guid applicationId, List<string> rightCodes) =>
        Task.FromResult(data.Navigations.FindAll(n => n.ApplicationId == applicationId && rightCodes.Contains(n.RightCode)));
}
