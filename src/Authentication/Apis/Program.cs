/*
 * Builds and runs the web host that the Startup class configures.
 */
using GALREVAN.Authentication.Apis;

Host.CreateDefaultBuilder(args).ConfigureWebHostDefaults(webBuilder => webBuilder.UseStartup<Startup>()).Build().Run();
