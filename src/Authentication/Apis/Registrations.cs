/*
 * Registers the login service and the identity data it reads. The data is a singleton that is
 * deserialized once from a JSON file. One handler class is registered as scoped under four
 * interfaces, so each interface gets its own handler instance, and all of them share that one data
 * object.
 */
using System.Text.Json;
using GALREVAN.Identity.Authentication;
using GALREVAN.Identity.Business;

namespace GALREVAN.Authentication.JwtRegister.Apis
{
    public static class JwtRegisterExtensions
    {
        public static IServiceCollection AddIdentityServices(this IServiceCollection services, IConfiguration configuration) =>
            services.AddScoped<IUserService, UserService>();
    }
}

namespace GALREVAN.Authentication.AccountInfo.Apis
{
    public static class AccountInfoExtensions
    {
        public static IServiceCollection RegisterUserManagementServices(this IServiceCollection services, IConfiguration configuration) => services
            .AddSingleton(_ =>
            {
                // The path is AppSettings:DataFile taken relative to the app's base directory; a
                // missing key or file makes the first resolution of IdentityData throw.
                var data = JsonSerializer.Deserialize<IdentityData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, configuration["AppSettings:DataFile"])));
                // This runs inside the factory, so the static user collection is filled only when
                // IdentityData is first resolved, not at startup.
                UserCollection.Instance.Load(data.Users);
                return data;
            })
            .AddScoped<IUserHandler, IdentityDataHandler>()
            .AddScoped<IRightHandler, IdentityDataHandler>()
            .AddScoped<IRightMapUserHandler, IdentityDataHandler>()
            .AddScoped<INavigationHanlder, IdentityDataHandler>();
    }
}
