/*
 * Holds the records deserialized from the identity data file, plus a process-wide lookup of users
 * by id. IdentityData groups the lists that the handlers and the login service query.
 */
namespace GALREVAN.Identity.Business;

public record ApplicationModel(Guid Id, string Code);

public record BaseUserModel(Guid Id, string UserName, string FullName);

public record UserPasswordModel(Guid Id, string UserName, string FullName, string Password, DateTime? PasswordExpiredDate, List<Guid> RoleIds)
    : BaseUserModel(Id, UserName, FullName)
{
    /// <summary>
    /// This is the only mutable member; login updates it in place on the shared user instance.
    /// </summary>
    public int FailedCount { get; set; }
}

public record BaseRightModelOfUser(Guid Id, Guid ApplicationId, string Code);

public record RightMapUserModel(Guid UserId, Guid RightId);

public record BaseRoleModel(Guid Id, Guid ApplicationId, string Code);

public record NavigationModel(Guid ApplicationId, string RightCode, string Name);

public record IdentityData(List<ApplicationModel> Applications, List<UserPasswordModel> Users, List<BaseRightModelOfUser> Rights,
    List<RightMapUserModel> RightMapUsers, List<BaseRoleModel> Roles, List<NavigationModel> Navigations);

public class UserCollection
{
    private Dictionary<Guid, BaseUserModel> _users = [];

    public static UserCollection Instance { get; } = new();

    /// <summary>
    /// Load swaps in a whole new map; duplicate ids make ToDictionary throw before the assignment,
    /// so the previous map stays.
    /// </summary>
    public void Load(IEnumerable<BaseUserModel> users) => _users = users.ToDictionary(u => u.Id);

    /// <summary>
    /// An unknown id gives null.
    /// </summary>
    public BaseUserModel GetModel(Guid id) => _users.GetValueOrDefault(id);
}
