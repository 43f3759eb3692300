using Microsoft.Extensions.DependencyInjection;
using VR.Tool.Installer.Installers;
using VR.Tool.Installer.Interfaces;
using VR.Tool.Installer.Services;

namespace VR.Tool.Extensions.DependencyInjection;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Installers are transient like the IClient each of them reads the RenbeDex pipe with
    /// (RegisterNamePipesClient); the installer service keeps the component states, so it is shared.
    /// </summary>
    public static IServiceCollection AddInstallerServices(this IServiceCollection services)
    {
        services.AddTransient<IRuntimeInstaller, RuntimeInstaller>();
        services.AddTransient<IOpenXRInstaller, OpenXRInstaller>();
        services.AddTransient<ISteamVRInstaller, SteamVRInstaller>();
        services.AddTransient<IElletorServiceInstaller, ELLETORServiceInstaller>();
        services.AddTransient<IAudioInstaller, AudioInstaller>();
        services.AddSingleton<IInstallerService, InstallerService>();
        return services;
    }
}
