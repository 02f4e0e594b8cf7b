// Working replacement for the maker's ApiUtils (not served).
namespace GALREVAN.Framework.ApiUtils;

public static class StartupHelpers
{
    public static IConfigurationBuilder CreateDefaultConfigurationBuilder(IWebHostEnvironment env) => new ConfigurationBuilder()
        .SetBasePath(env.ContentRootPath)
        .AddJsonFile("appsettings.json")
        .AddJsonFile($"appsettings.{env.EnvironmentName}.json", optional: true);

    public static IServiceCollection RegisterCommonServiceComponents(this IServiceCollection services, IConfiguration configuration) =>
        services.AddHttpContextAccessor().AddControllers().Services;

    public static IServiceCollection RegisterApiVersioningComponents(this IServiceCollection services) => services.AddApiVersioning();

    public static IServiceCollection RegisterSwaggerServiceComponents(this IServiceCollection services, IConfiguration configuration, string xmlName) =>
        services.AddSwaggerGen(c => c.IncludeXmlComments(Path.Combine(AppContext.BaseDirectory, xmlName)));

    public static IApplicationBuilder UseSwaggerConfig(this IApplicationBuilder app, IConfiguration configuration) => app.UseSwagger().UseSwaggerUI();

    public static IApplicationBuilder UseCommonConfig(this IApplicationBuilder app) => app.UseAuthentication();
}

public record RequestUser(Guid UserId, Guid ApplicationId);
