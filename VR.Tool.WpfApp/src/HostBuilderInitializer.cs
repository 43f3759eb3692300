using System.IO;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Serilog;
using Serilog.Formatting.Compact;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Enums;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Options;
using VR.Tool.WpfApp.Startups;

namespace VR.Tool.Common;

/// <summary>
/// Builds the app's host from appsettings.json and the environment; it lives beside the app because
/// it picks the environment's Startup through the app's StartupHelper.
/// </summary>
public static class HostBuilderInitializer
{
    public static IHostBuilder CreateHostBuilder(bool useSentry, bool useSerilog, string[] args)
    {
        var hostBuilder = Host.CreateDefaultBuilder(args)
            .UseContentRoot(AppContext.BaseDirectory)
            .ConfigureServices((context, services) =>
            {
                // The family is read before the Startup runs, because it decides which family
                // configuration is added after the shared one.
                var section = context.Configuration.GetSection(nameof(ApplicationSettings));
                var applicationSettings = new ApplicationSettings(
                    section.GetValue<ApplicationModeType>(nameof(ApplicationSettings.ApplicationMode)),
                    section.GetValue<HeadsetType>(nameof(ApplicationSettings.HeadsetType)));
                services.AddSingleton(applicationSettings);

                // Kept in the container so that App can register the views of the same Startup.
                var startup = StartupHelper.CreateStartup<Startup>(context);
                services.AddSingleton(startup);
                startup.ConfigureServices(services);
                if (applicationSettings.HeadsetType == HeadsetType.Dorranix)
                {
                    startup.ConfigureDorranixServices(services);
                }
                else
                {
                    startup.ConfigureSelmeVik(services);
                }
            });

        if (useSerilog)
        {
            // One compact JSON file per day, named and placed as LogsProvider reads them back: the
            // prefix followed by the date that the daily rolling inserts before the extension.
            hostBuilder.UseSerilog((context, loggerConfiguration) =>
            {
                var options = context.Configuration.GetSection(nameof(LogsProviderOptions)).Get<LogsProviderOptions>()!;
                var path = Path.Combine(AppContext.BaseDirectory, options.RootLogsDirectory, options.LogFileNamePrefix + ".json");
                loggerConfiguration.WriteTo.File(new CompactJsonFormatter(), path, rollingInterval: RollingInterval.Day);
            });
        }

        // No Sentry DSN exists for this app, so useSentry adds no reporting.
        return hostBuilder;
    }
}
