/*
 * Signs a user in against the shared in-memory identity data. It checks the request, compares a
 * SHA-256 password hash and runs each privilege check. It then returns the user's applications,
 * rights and roles with a signed JWT. Failures raise the user's FailedCount on that shared data
 * and success resets it, which is the state the failed-login check reads on later calls.
 */
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using GALREVAN.Framework.Common.Responses;
using GALREVAN.Identity.Business;
using GALREVAN.Identity.Business.Services.UserPrivilegeCheck;
using GALREVAN.Identity.Configs;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace GALREVAN.Identity.Authentication;

public interface IUserService
{
    Task<Response> LoginAsync(LoginModel model);
}

public class UserService(IdentityData data, AppSettings appSettings, IEnumerable<IUserPrivilegeCheck> privilegeChecks) : IUserService
{
    public Task<Response> LoginAsync(LoginModel model) => Task.FromResult(Login(model));

    private Response Login(LoginModel model)
    {
        var application = data.Applications.Find(a => a.Code == model.ApplicationCode);
        if (string.IsNullOrEmpty(model.Username) || string.IsNullOrEmpty(model.Password) || application == null)
            return new ResponseError(400, "Username, password and a known application code are required");
        var user = data.Users.Find(u => u.UserName == model.Username);
        // Stored passwords are lowercase hex SHA-256 of the UTF-8 password; an unknown user gives
        // null here, which never equals a hash, so it gets the same 401.
        if (user?.Password != Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(model.Password))))
        {
            user?.FailedCount += 1;
            return new ResponseError(401, "Wrong username or password");
        }
        // Checks run in registration order and the first non-null message wins; Select is lazy, so
        // no check after the refusing one runs.
        var refusal = privilegeChecks.Select(c => c.Check(user)).FirstOrDefault(m => m != null);
        if (refusal != null)
            return new ResponseError(403, refusal);
        // The reset comes only after every check passes, so a 403 leaves the count standing and
        // the user stays refused.
        user.FailedCount = 0;

        var rightIds = data.RightMapUsers.FindAll(m => m.UserId == user.Id).ConvertAll(m => m.RightId);
        var rights = data.Rights.FindAll(r => rightIds.Contains(r.Id));
        var roles = data.Roles.FindAll(r => user.RoleIds.Contains(r.Id));
        // ListApplication covers every application where the user holds any right or role, while
        // ListRight and ListRole keep only the requested application's entries.
        var reply = new LoginResponse
        {
            UserId = user.Id,
            IssuedAt = DateTime.UtcNow,
            ApplicationId = application.Id,
            ApplicationModel = application,
            ListApplication = data.Applications.FindAll(a => rights.Exists(r => r.ApplicationId == a.Id) || roles.Exists(r => r.ApplicationId == a.Id)),
            ListRight = rights.FindAll(r => r.ApplicationId == application.Id),
            ListRole = roles.FindAll(r => r.ApplicationId == application.Id)
        };
        reply.ExpiresAt = reply.IssuedAt.AddMinutes(model.RememberMe ? appSettings.RememberMeTokenMinutes : appSettings.TokenMinutes);
        // The token is signed with appSettings.Secret, and bearer validation reads
        // AppSettings:Secret, so both must hold the same value for tokens to validate.
        reply.TokenString = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Subject = new([new Claim("UserId", user.Id.ToString()), new Claim("ApplicationId", application.Id.ToString())]),
            Expires = reply.ExpiresAt,
            SigningCredentials = new(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(appSettings.Secret)), SecurityAlgorithms.HmacSha256)
        });
        return new ResponseObject<LoginResponse>(reply);
    }
}
