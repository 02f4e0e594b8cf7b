// Plain stand-ins that do nothing, for what Startup registers and no job uses.

namespace GALREVAN.Framework.Cache.Integrations { public static class StandIn { public static void RegisterCacheComponents(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.EmailService { public static class StandIn { public static void RegisterSmtpEmailComponents(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.EmailService.Client { public static class StandIn { public static void RegisterEmailServiceClient(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.RSAAuthentication.Business { public static class StandIn { public static void AddRSAServices(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.Authentication.Google { public static class StandIn { public static void RegisterGoogleProviderComponents(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.Authentication.Zalo { public static class StandIn { public static void RegisterZaloProviderComponents(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.Authentication.WSO2 { public static class StandIn { public static void RegisterWSO2ProviderComponents(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.Identity.WSO2IS.Business { public static class StandIn { public static void RegisterWSO2APIMAuthenticationProvider(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.UserMng.Integrations.LogServiceTracking { public static class StandIn { public static void RegisterTrackUserActions(this IServiceCollection services) { } } }
namespace GALREVAN.Authentication.PasswordRecovery.Apis { public static class StandIn { public static void AddIdentityPasswordRecoveryServices(this IServiceCollection services, IConfiguration configuration) { } } }
namespace GALREVAN.Identity._2FA { public interface ITwoFactorAuthenticationProvider; }
namespace GALREVAN.Identity._2FAGoogleAuthenticator { public class Google2FaProvider : _2FA.ITwoFactorAuthenticationProvider; }
namespace GALREVAN.Identity._2FAEmail { public class Email2FaProvider : _2FA.ITwoFactorAuthenticationProvider; }
namespace GALREVAN.Identity._2FASMS { public class Sms2FaProvider : _2FA.ITwoFactorAuthenticationProvider; public class SMSGatewaySetting; }
namespace Microsoft.Extensions.DependencyInjection { public static class StandIn { public static void AddDetection(this IServiceCollection services) { } public static void UseDetection(this IApplicationBuilder app) { } } }
namespace Convey { public static class StandIn { public static Builder AddConvey(this IServiceCollection services, string name) => new(); public class Builder { public Builder AddRabbitMq(string name) => this; public void Build() { } } } }
