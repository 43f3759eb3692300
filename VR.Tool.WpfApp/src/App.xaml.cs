using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Core.Settings;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.Startups;
using VR.Tool.WpfApp.Views;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace VR.Tool.WpfApp;

/// <summary>
/// Program builds the host and hands it in; the app starts it, wires the static helpers that the
/// views rely on and shows the main window.
/// </summary>
public partial class App : Application
{
    private readonly IHost _host;

    public App(IHost host)
    {
        _host = host;
    }

    protected override async void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        await _host.StartAsync();

        var services = _host.Services;
        TranslationManager.Instance.TranslationProvider = services.GetRequiredService<ITranslationProvider>();
        RegionManager.Init(services);
        TabItemHelper.Init(services.GetRequiredService<ITabNavigationService>(), services.GetRequiredService<ISearchService>());

        // Regions are filled once, when their control initializes, so the views are registered
        // before the main window is created.
        var applicationSettings = services.GetRequiredService<ApplicationSettings>();
        services.GetRequiredService<Startup>().RegisterViews(applicationSettings);

        MainWindow = services.GetRequiredService<MainWindow>();
        MainWindow.Show();

        // Registered only when the simulated headset is asked for.
        services.GetService<SimulationControlWindow>()?.Show();
    }

    /// <summary>
    /// Exit is raised first, so the services that its handlers end still run on a live host.
    /// </summary>
    protected override void OnExit(ExitEventArgs e)
    {
        base.OnExit(e);
        _host.StopAsync().GetAwaiter().GetResult();
        _host.Dispose();
    }
}
