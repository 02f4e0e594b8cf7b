/*
 * Builds the host's configuration from layered sources, then registers the authentication API's
 * services and its request pipeline. The constructor assembles configuration once. The host then
 * calls ConfigureServices to fill the container and Configure to order the middleware, and both
 * read the same Configuration. Settings objects are bound from configuration and registered as
 * singletons. Several interfaces get more than one implementation, so consumers can resolve the
 * whole set.
 */
using Hangfire;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using GALREVAN.Authentication.AccountInfo.Apis;
using GALREVAN.Authentication.Google;
using GALREVAN.Authentication.JwtRegister.Apis;
using GALREVAN.Authentication.PasswordRecovery.Apis;
using GALREVAN.Authentication.WSO2;
using GALREVAN.Authentication.Zalo;
using GALREVAN.EmailService;
using GALREVAN.EmailService.Client;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.ApiUtils.Authentication;
using GALREVAN.Framework.Cache.Integrations;
using GALREVAN.Framework.Hangfire;
using GALREVAN.Framework.Logging.Business;
using GALREVAN.Framework.LoggingConfiguration;
using GALREVAN.Identity._2FA;
using GALREVAN.Identity._2FAEmail;
using GALREVAN.Identity._2FAGoogleAuthenticator;
using GALREVAN.Identity._2FASMS;
using GALREVAN.Identity.Authentication;
using GALREVAN.Identity.Authentication.Extensions;
using GALREVAN.Identity.Business;
using GALREVAN.Identity.Business.Services.UserPrivilegeCheck;
using GALREVAN.Identity.Configs;
using GALREVAN.Identity.WSO2IS.Business;
using GALREVAN.RSAAuthentication.Business;
using GALREVAN.UserMng.Integrations.LogServiceTracking;
using System.Reflection;

namespace GALREVAN.Authentication.Apis;

/// <summary>
/// Configures services and the application's middleware.
/// </summary>
public class Startup
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Startup" /> class.
    /// </summary>
    /// <param name="env">The env.</param>
    public Startup(IWebHostEnvironment env)
    {
        var builder = StartupHelpers.CreateDefaultConfigurationBuilder(env);
        builder.AddLogging();
        // The file is marked optional, so a missing email settings file is skipped instead of
        // failing startup, and edits to it are re-read while the app runs.
        builder.AddJsonFile("emailsettings.json", optional: true, reloadOnChange: true);
        // Sources added later override keys from earlier ones, so environment variables override
        // values from the JSON files.
        builder.AddEnvironmentVariables();
        if (env.IsDevelopment())
        {
            // Added last, so in Development user secrets win over environment variables and every
            // file above.
            builder.AddUserSecrets<Startup>();
        }

        Configuration = builder.Build();

        // Build returns an IConfigurationRoot, so this writes each provider to the console in the
        // order it was added, which is also the order used to resolve overrides.
        if (Configuration is IConfigurationRoot root)
        {
            foreach (var provider in root.Providers)
            {
                Console.WriteLine(provider);
            }
        }
    }

    /// <summary>
    /// Gets the configuration.
    /// </summary>
    /// <value>
    /// The configuration.
    /// </value>
    public IConfiguration Configuration { get; }

    /// <summary>
    /// Configures the services.
    /// </summary>
    /// <param name="services">The services.</param>
    public void ConfigureServices(IServiceCollection services)
    {
        var appSettingsSection = Configuration.GetSection("AppSettings");
        // Returns null when the AppSettings section is absent.
        var appSettings = appSettingsSection.Get<AppSettings>();

        // AppSettings
        services.Configure<AppSettings>(appSettingsSection);
        // This instance is bound once, here, so classes that take AppSettings directly keep the
        // startup values, while options-based consumers get theirs through the Configure
        // registration above.
        services.AddSingleton(typeof(AppSettings), appSettings);
        //Add device detection
        services.AddDetection();
        //Register redis cache services
        services.RegisterCacheComponents(Configuration);

        // Common
        services.RegisterCommonServiceComponents(Configuration);

        // Services
        services.RegisterApiVersioningComponents();
        services.RegisterSmtpEmailComponents(Configuration);
        services.RegisterEmailServiceClient(Configuration);
        services.RegisterUserManagementServices(Configuration);
        services.AddIdentityServices(Configuration);
        services.AddIdentityPasswordRecoveryServices(Configuration);
        services.AddRSAServices(Configuration);
        services.RegisterWSO2ProviderComponents(Configuration);
        services.RegisterZaloProviderComponents(Configuration);
        services.RegisterGoogleProviderComponents(Configuration);

        services.RegisterWSO2APIMAuthenticationProvider(Configuration);

        //Add filter
        services.AddScoped<PermissionJWTAttribute>();

        // Swagger
        services.RegisterSwaggerServiceComponents(Configuration, Assembly.GetExecutingAssembly().GetName().Name + ".xml");

        // Logging
        services.RegisterLoggingComponents(Configuration);
        services.AddAuthorization();

        // Hangfire
        services.RegisterHangfireServerComponents(Configuration);

        //Queue ServiceBus
        services.AddConvey("app").AddRabbitMq("rabbitmq").Build();

        //Tracking partner
        bool trackingEnable = Configuration.GetSection("AppSettings:TrackingEnable").Get<bool>();
        // A missing key binds to false, so tracking stays off unless the setting is present and
        // true.
        if (trackingEnable)
        {
            services.RegisterTrackUserActions();
        }

        services.AddIdentityAuthentication(Configuration);

        #region Hai lop bao mat

        //Tự cài đặt 2fa
        services.AddScoped<ITwoFactorAuthenticationProvider, Google2FaProvider>();
        // Three providers share one interface: resolving IEnumerable returns all three in
        // registration order, while resolving a single provider returns the last one,
        // Sms2FaProvider.
        services.AddScoped<ITwoFactorAuthenticationProvider, Email2FaProvider>();
        services.AddScoped<ITwoFactorAuthenticationProvider, Sms2FaProvider>();

        // Bound once at startup, like AppSettings, so later changes to the SMSGateway section are
        // not seen by this singleton.
        SMSGatewaySetting smsGatewaySetting = Configuration.GetSection("SMSGateway").Get<SMSGatewaySetting>();
        services.AddSingleton(typeof(SMSGatewaySetting), smsGatewaySetting);

        #endregion

        #region Description of user privilege check

        // check password expired
        services.AddScoped<IUserPrivilegeCheck, PrivilegeCheckPasswordExpired>();
        // Both checks are registered under the same interface, so a consumer enumerating the
        // collection receives the password-expiry check before the failed-login check.
        services.AddScoped<IUserPrivilegeCheck, PrivilegeCheckLoginFailedPass>();

        #endregion
    }

    /// <summary>
    /// Configures the specified app.
    /// </summary>
    /// <param name="userService">The user service.</param>
    /// <param name="app">The app.</param>
    /// <param name="env">The env.</param>
    /// <param name="contextAccessor">The context accessor.</param>
    public void Configure(IUserService userService, IApplicationBuilder app, IWebHostEnvironment env, IHttpContextAccessor contextAccessor)
    {
        // The detailed exception page is added only in Development.
        if (env.IsDevelopment())
        {
            app.UseDeveloperExceptionPage();
        }
        // GlobalJobFilters is static and process-wide, so every Hangfire job in the process is
        // retried up to 3 times with a 1 second delay.
        GlobalJobFilters.Filters.Add(new AutomaticRetryAttribute { Attempts = 3, DelaysInSeconds = new[] { 1 } });

        app.UseDetection();

        app.UseSwaggerConfig(Configuration);

        app.UseFrameworkLogging(Configuration, contextAccessor);

        app.UseNoAuthorizedHangfireDashboard();

        app.UseCommonConfig();

        app.UseRouting();

        // This must sit between UseRouting and UseEndpoints so that authorization sees the
        // endpoint chosen by routing, along with that endpoint's attributes.
        app.UseAuthorization();

        app.UseStaticFiles();

        // Only controller routes are mapped; requests that match none of them fall through without
        // an endpoint.
        app.UseEndpoints(endpoints => { endpoints.MapControllers(); });
    }
}
