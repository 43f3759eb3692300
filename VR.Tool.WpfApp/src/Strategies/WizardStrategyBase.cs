/*
 * Runs a wizard as an ordered list of page view models in Content with one SelectedViewModel,
 * moving forward and back by index. Every switch goes through SelectViewModelAsync, which cancels
 * and ends the old page, then selects the new one, copies its background and starts it. Derived
 * strategies fill Content and wire each page's Next. This class supplies Back, Close, cancel and
 * completion, and each of these clears the current page and returns to the home screen. The
 * device's opened-state event is subscribed in the constructor and removed in ClearAsync.
 * Installation status events decide whether Back and Close are enabled.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using VR.Tool.WpfApp.ViewModels;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.Models;
using VR.Tool.Core.Interfaces;
using VR.Tool.Common.Providers;
using Selvelix.Common;
using System.Diagnostics.CodeAnalysis;
using VR.Tool.WpfApp.EventArguments;
using VR.Tool.WpfApp.Enums;
using VR.Tool.Device.EventArguments;

namespace VR.Tool.WpfApp.Strategies;

public class WizardStrategyBase : ModelBase
{
    private readonly IDeviceTypePassedWizardService _deviceConnectionHistoryService;
    private readonly IDorranixWelcomePageService _dorranixWelcomePageService;
    private readonly IDevice _device;
    private readonly IPopupWindowProvider _popupWindowProvider;

    private ObservableCollection<WizardPageViewModelBase> _content = new();
    private WizardPageViewModelBase? _selectedViewModel;
    private ICommand _navigateBack;
    private ICommand _closeWizard;
    /// <summary>
    /// Starts visible; ElletorWizardStrategy hides it near the end of its flow.
    /// </summary>
    private bool _isNavigateBackButtonVisible = true;
    private string _backgroundImageSource;
    private bool _isEnabledToGoBack;
    private bool _isEnabledToCloseWizard;

    /// <summary>
    /// The parameterless constructor leaves the dependencies null, subscribes no device event and
    /// creates no commands. Content stays the empty default collection.
    /// </summary>
    public WizardStrategyBase()
    {
        _deviceConnectionHistoryService = null!;
        _device = null!;
        _popupWindowProvider = null!;
        NavigationService = null!;
        WizardWelcomePageViewModel = null!;
        WizardConnectionPageViewModel = null!;
        WizardHardwareCheckViewModel = null!;
        WizardOpenXrDriverPageViewModel = null!;
        WizardSteamVrDriverPageViewModel = null!;
        WizardReadyToGoPageViewModel = null!;
        _dorranixWelcomePageService = null!;
    }

    public WizardStrategyBase(IDeviceTypePassedWizardService deviceConnectionHistoryService, INavigationService navigationService,
        IDevice device, IPopupWindowProvider popupWindowProvider,
        IDorranixWelcomePageService dorranixWelcomePageService,
        WizardWelcomePageViewModel wizardWelcomePageViewModel,
        WizardConnectionPageViewModel wizardConnectionPageViewModel,
        WizardHardwareCheckBaseViewModel wizardHardwareCheckViewModel,
        WizardOpenXrDriverPageViewModel wizardOpenXrDriverPageViewModel,
        WizardSteamVrDriverPageViewModel wizardSteamVrDriverPageViewModel,
        WizardReadyToGoPageViewModel wizardReadyToGoPageViewModel)
    {
        _deviceConnectionHistoryService = deviceConnectionHistoryService;
        _device = device;
        // Stays subscribed until ClearAsync removes it; disconnect handling during the wizard
        // depends on this subscription.
        _device.OpenedStateChanged += Device_OpenedStateChangedAsync;
        _popupWindowProvider = popupWindowProvider;
        NavigationService = navigationService;
        WizardWelcomePageViewModel = wizardWelcomePageViewModel;
        WizardConnectionPageViewModel = wizardConnectionPageViewModel;
        WizardHardwareCheckViewModel = wizardHardwareCheckViewModel;
        WizardOpenXrDriverPageViewModel = wizardOpenXrDriverPageViewModel;
        WizardSteamVrDriverPageViewModel = wizardSteamVrDriverPageViewModel;
        WizardReadyToGoPageViewModel = wizardReadyToGoPageViewModel;
        _navigateBack = new RelayCommand(parameter => { OnNavigatingBackAsync(); }, () => true);
        _closeWizard = new RelayCommand(parameter => { OnCloseWizardAsync(); }, () => true);
        _dorranixWelcomePageService = dorranixWelcomePageService;
        // Close starts enabled, while IsEnabledToGoBack keeps its false default until a derived
        // strategy sets it.
        IsEnabledToCloseWizard = true;
    }

    /// <summary>
    /// Page order here defines navigation: Next and Back step by index, and disconnect handling
    /// compares indices against the connection page.
    /// </summary>
    public ObservableCollection<WizardPageViewModelBase> Content
    {
        get => _content;
        set => SetProperty(ref _content, value);
    }

    public WizardPageViewModelBase? SelectedViewModel
    {
        get => _selectedViewModel;
        set => SetProperty(ref _selectedViewModel, value);
    }

    public ICommand NavigateBack
    {
        get => _navigateBack;
        set => SetProperty(ref _navigateBack, value);
    }

    public ICommand CloseWizard
    {
        get => _closeWizard;
        set => SetProperty(ref _closeWizard, value);
    }

    public bool IsNavigateBackButtonVisible
    {
        get => _isNavigateBackButtonVisible;
        set => SetProperty(ref _isNavigateBackButtonVisible, value);
    }

    public string BackgroundImageSource
    {
        get => _backgroundImageSource;
        set => SetProperty(ref _backgroundImageSource, value);
    }

    public bool IsEnabledToGoBack
    {
        get => _isEnabledToGoBack;
        set => SetProperty(ref _isEnabledToGoBack, value);
    }

    public bool IsEnabledToCloseWizard
    {
        get => _isEnabledToCloseWizard;
        set => SetProperty(ref _isEnabledToCloseWizard, value);
    }

    protected INavigationService NavigationService { get; private set; }
    protected WizardWelcomePageViewModel WizardWelcomePageViewModel { get; private set; }
    protected WizardConnectionPageViewModel WizardConnectionPageViewModel { get; private set; }
    protected WizardHardwareCheckBaseViewModel WizardHardwareCheckViewModel { get; private set; }
    protected WizardOpenXrDriverPageViewModel WizardOpenXrDriverPageViewModel { get; private set; }
    protected WizardSteamVrDriverPageViewModel WizardSteamVrDriverPageViewModel { get; private set; }
    protected WizardReadyToGoPageViewModel WizardReadyToGoPageViewModel { get; private set; }

    public async Task InitializeAsync()
    {
        // Starts at the welcome page; nothing is selected yet, so there is no previous page to
        // end.
        await SelectViewModelAsync(WizardWelcomePageViewModel);
    }

    public async Task ClearAsync()
    {
        // The current page is cancelled and ended but stays selected. Removing the handler
        // afterwards stops later disconnects from restarting a wizard that has been left.
        if (SelectedViewModel is not null)
        {
            SelectedViewModel.CancelOperations();
            await SelectedViewModel.DoEndActionAsync();
        }
        _device.OpenedStateChanged -= Device_OpenedStateChangedAsync;
    }

    protected virtual async void OnNavigatingNextAsync()
    {
        Guard.IsNotNullInContext(SelectedViewModel, nameof(SelectedViewModel));
        // Example: on the hardware check page at index 2, the page at index 3 is selected. Calling
        // this on the last page would index past the end, which is why derived strategies give
        // that page a completion command.
        var selectedViewModelIndex = Content.IndexOf(SelectedViewModel!);
        await SelectViewModelAsync(Content[selectedViewModelIndex + 1]);
    }

    protected virtual async void OnNavigatingBackAsync()
    {
        Guard.IsNotNullInContext(SelectedViewModel, nameof(SelectedViewModel));
        
        // The page gets the first say. When it returns true it has dealt with Back itself and the
        // wizard stays on that page.
        if(await SelectedViewModel!.HandleNavigatonBackAsync())
            return;

        var selectedViewModelIndex = Content.IndexOf(SelectedViewModel!);
        // Back on the first page cancels the whole wizard rather than selecting a page.
        if (selectedViewModelIndex == 0)
        {
            await OnWizardCancelAsync();
        }
        else
        {
            await SelectViewModelAsync(Content[selectedViewModelIndex - 1]);
        }
    }

    private async Task OnWizardCancelAsync()
    {
        await ClearAsync();
        NavigationService.Navigate(NavigationKeys.Home);
    }

    protected virtual async void OnCloseWizardAsync()
    {
        // Close is ignored while no page is selected.
        if (SelectedViewModel is null)
        {
            return;
        }
        await OnWizardCancelAsync();
    }

    protected async Task OnWizardCompletedAsync()
    {
        // DeviceType must have a value here. Calling .Value on a null nullable throws
        // InvalidOperationException before anything is recorded, cleared or navigated.
        _deviceConnectionHistoryService.SetDeviceTypePassedWizard(_device.DeviceType!.Value);
        _dorranixWelcomePageService.IsWelcomePageShown = false;
        await ClearAsync();
        NavigationService.Navigate(NavigationKeys.Home);
    }

    protected void SetSelectedViewModelBackgroundImage()
    {
        Guard.IsNotNullInContext(SelectedViewModel, nameof(SelectedViewModel));
        BackgroundImageSource = SelectedViewModel!.BackgroundImageSource;
    }

    protected async Task SelectViewModelAsync(WizardPageViewModelBase viewModel)
    {
        if (SelectedViewModel is not null)
        {
            // The outgoing page's operations are cancelled before its end action is awaited. Only
            // then does the new page become selected and start.
            SelectedViewModel.CancelOperations();
            await SelectedViewModel.DoEndActionAsync();
        }

        SelectedViewModel = viewModel;
        BackgroundImageSource = SelectedViewModel!.BackgroundImageSource;
        await SelectedViewModel.DoStartActionAsync();
    }

    protected void WizardInstallationPageViewModelBase_InstallationStateChanged(object? sender, InstallationStateChangedEventArgs e)
    {
        switch (e.InstallationStatus)
        {
            // InProgress locks both Back and Close so the wizard cannot be left during an
            // installation. Every other status, including values not listed, unlocks both.
            case InstallationStatus.InProgress:
                IsEnabledToGoBack = false;
                IsEnabledToCloseWizard = false;
                break;
            case InstallationStatus.Installed:
            case InstallationStatus.CantInstall:
            case InstallationStatus.NotInstalled:
            default:
                IsEnabledToGoBack = true;
                IsEnabledToCloseWizard = true;
                break;
        }
    }

    [ExcludeFromCodeCoverage(Justification = "Not necessary for core algorithms")]
    private async void Device_OpenedStateChangedAsync(object? sender, EventArgs e)
    {
        // An event handler has to return void, so this async void wrapper forwards to the
        // overridable Task-returning method, which derived strategies can intercept.
        await HandleDeviceOpenedStateChangedAsync();
    }

    protected virtual async Task HandleDeviceOpenedStateChangedAsync()
    {
        // Only a closing device matters, and only once a page is selected.
        if(_device.IsOpened || SelectedViewModel is null)
        {
            return;
        }

        // In both wizards the connection page is at index 1. Losing the device on hardware check
        // (index 2) warns and restarts at welcome; on welcome or connection nothing happens.
        if(Content.IndexOf(SelectedViewModel) > Content.IndexOf(WizardConnectionPageViewModel))
        {
            _popupWindowProvider.ShowWarningAndWaitForClose(
            TranslationManager.Instance.Translate("Wizard_HeadsetDisconnectedWizardWillRestart"));
            // The restart happens after the warning call returns, and the old page is cancelled
            // and ended as in any other switch.
            await SelectViewModelAsync(WizardWelcomePageViewModel);
        }
    }
}
