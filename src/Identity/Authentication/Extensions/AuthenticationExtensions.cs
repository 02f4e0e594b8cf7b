/*
 * Registers JWT bearer validation keyed on the UTF-8 bytes of AppSettings:Secret; issuer and
 * audience checks are off because the tokens UserService issues carry neither.
 */
using System.Text;
using Microsoft.IdentityModel.Tokens;

namespace GALREVAN.Identity.Authentication.Extensions;

public static class AuthenticationExtensions
{
    public static IServiceCollection AddIdentityAuthentication(this IServiceCollection services, IConfiguration configuration) =>
        services.AddAuthentication().AddJwtBearer(o => o.TokenValidationParameters = new()
        {
            IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configuration["AppSettings:Secret"])), ValidateIssuer = false, ValidateAudience = false
        }).Services;
}
