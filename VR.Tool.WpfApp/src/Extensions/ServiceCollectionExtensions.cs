using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Options;
using VR.Tool.WpfApp.Providers;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.Extensions;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// The options are bound from the configuration section named LogsProviderOptions.
    /// </summary>
    public static void RegisterSingletonLogsProviderWithOptions(this IServiceCollection services, IConfiguration configuration)
    {
        services.Configure<LogsProviderOptions>(configuration.GetSection(nameof(LogsProviderOptions)));
        services.AddSingleton<ILogsProvider, LogsProvider>();
    }

    /// <summary>
    /// Registered after the real detector, so resolving IDisplayDetector yields the mock.
    /// </summary>
    public static void RegisterSingletonDisplayDetectorMock(this IServiceCollection services)
    {
        services.AddSingleton<IDisplayDetector>(_ => DisplayDetectorMockHelper
            .Create_IDisplayDetector_WithRandomDirectModeCapability_With_IEnumerableFirmwareInstallationProvider(new Bogus.Faker())
            .Object);
    }
}
