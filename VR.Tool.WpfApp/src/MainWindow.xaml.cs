using System.Windows;
using VR.Tool.Core.Services.Registers;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Interfaces;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp;

/// <summary>
/// The shell: menu tabs, connected headset panel, search and the wizard overlay. A singleton, so
/// popups take this one window as owner.
/// </summary>
public partial class MainWindow : Window
{
    public MainWindow(MainWindowViewModel viewModel, ISearchService searchService, INavigationService navigationService,
        ApplicationSettings applicationSettings, ICheckElletorServiceService checkElletorServiceService, IInstallerService installerService,
        IDeviceService deviceService, IRegisterCommunicationService registerCommunicationService)
    {
        DataContext = viewModel;
        InitializeComponent();

        // No view model exposes the services that the search control needs, so they are handed
        // in here.
        _searchControl.SearchService = searchService;
        _searchControl.NavigationService = navigationService;

        // Every way out of the wizard (cancel, close, finish) navigates away from it, which closes
        // the overlay.
        navigationService.NavigationRequested += (_, key) =>
        {
            if (key != NavigationKeys.Wizard)
            {
                viewModel.CloseWizardCommand.Execute(null);
            }
        };

        // The Elletor service check runs to its end before the load work starts, since both run
        // RenbeDex, which answers on one pipe at a time. Its popups take this shown window as owner,
        // and when the service cannot be made to run it shuts the app down, so no load work follows.
        Loaded += async (_, _) =>
        {
            if (applicationSettings.HeadsetType == HeadsetType.Elletor)
            {
                await checkElletorServiceService.CheckAsync();
                if (installerService.ElletorServiceInstallationStatus != ElletorInstallationStatus.Success)
                {
                    return;
                }
            }

            await viewModel.OnWindowLoadedAsync();

            // The load work has initialized the device, so from now on the tool ends it when it
            // exits. Off the dispatcher thread, since their awaits would wait for the blocked UI
            // thread.
            Application.Current.Exit += (_, _) => Task.Run(async () =>
            {
                await deviceService.TerminateAsync();
                await registerCommunicationService.TerminateAsync();
            }).GetAwaiter().GetResult();
        };
    }
}
