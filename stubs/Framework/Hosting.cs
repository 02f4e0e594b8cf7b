// Working replacements for the maker's Hangfire and logging parts (not served).
using Hangfire;
using Microsoft.AspNetCore.Mvc.Filters;

namespace GALREVAN.Framework.Hangfire
{
    public static class HangfireExtensions
    {
        public static IServiceCollection RegisterHangfireServerComponents(this IServiceCollection services, IConfiguration configuration) =>
            services.AddHangfire(c => c.UseInMemoryStorage()).AddHangfireServer();

        public static IApplicationBuilder UseNoAuthorizedHangfireDashboard(this IApplicationBuilder app) =>
            app.UseHangfireDashboard();
    }
}

namespace GALREVAN.Framework.Logging.Business
{
    public static class LoggingExtensions
    {
        public static IServiceCollection RegisterLoggingComponents(this IServiceCollection services, IConfiguration configuration) =>
            services.AddLogging(b => b.AddConfiguration(configuration.GetSection("Logging")));

        public static IApplicationBuilder UseFrameworkLogging(this IApplicationBuilder app, IConfiguration configuration, IHttpContextAccessor contextAccessor)
        {
            var logger = app.ApplicationServices.GetRequiredService<ILoggerFactory>().CreateLogger("GALREVAN.Requests");
            return app.Use(async (context, next) =>
            {
                await next();
                logger.LogInformation("{Method} {Path} {Status} {UserId}", context.Request.Method, context.Request.Path, context.Response.StatusCode, context.User.FindFirst("UserId")?.Value);
            });
        }
    }
}

namespace GALREVAN.Framework.LoggingConfiguration
{
    public static class LoggingConfigurationExtensions
    {
        public static IConfigurationBuilder AddLogging(this IConfigurationBuilder builder) => builder.AddJsonFile("logging.json", optional: true);
    }
}

namespace GALREVAN.Framework.ApiUtils.Authentication
{
    public class PermissionJWTAttribute : ActionFilterAttribute;
}
