using System.Windows;
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp;

/// <summary>
/// The shell: menu tabs, connected headset panel, search and the wizard overlay. A singleton, so
/// popups take this one window as owner.
/// </summary>
public partial class MainWindow : Window
{
    public MainWindow(MainWindowViewModel viewModel, ISearchService searchService, INavigationService navigationService)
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

        Loaded += async (_, _) => await viewModel.OnWindowLoadedAsync();
    }
}
