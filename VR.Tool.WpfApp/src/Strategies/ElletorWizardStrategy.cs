/*
 * Sets up the Elletor wizard on top of WizardStrategyBase with six pages: welcome, connection,
 * hardware check, drivers, tracking system and ready-to-go. Every page but the last steps forward
 * by index, and the ready-to-go page finishes the wizard. Back is enabled from the start.
 * Installation events from the runtime, OpenXR, SteamVR and hand tracking view models toggle Back
 * and Close through the shared base handler. The Back button is hidden once the user moves past
 * the tracking system page.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Vrg;

namespace VR.Tool.WpfApp.Strategies;

/// <summary>
/// Elletor wizard flow: welcome, connection, hardware check, drivers, tracking system, then
/// ready-to-go. Back is enabled from the start.
/// </summary>
public sealed class ElletorWizardStrategy : WizardStrategyBase, IWizardStrategy
{
    private readonly WizardElletorRuntimeViewModel _wizardElletorRuntimeViewModel;
    private readonly WizardTrackingSystemPageViewModel _wizardTrackingSystemPageViewModel;
    private readonly VrgWizardDriversPageViewModel _wizardDriversPageViewModel;

    /// <summary>
    /// Leaves all dependencies null and builds no pages, commands or subscriptions.
    /// </summary>
    public ElletorWizardStrategy()
    {
        _wizardElletorRuntimeViewModel = null!;
        _wizardTrackingSystemPageViewModel = null!;
        _wizardDriversPageViewModel = null!;
    }

    public ElletorWizardStrategy(IDeviceTypePassedWizardService deviceConnectionHistoryService, INavigationService navigationService,
        VR.Tool.Core.Interfaces.IDevice device, IPopupWindowProvider popupWindowProvider,
        IDorranixWelcomePageService dorranixWelcomePageService,
        WizardWelcomePageViewModel wizardWelcomePageViewModel,
        WizardConnectionPageViewModel wizardConnectionPageViewModel,
        WizardHardwareCheckVrgViewModel wizardHardwareCheckViewModel,
        VrgWizardDriversPageViewModel wizardDriversPageViewModel,
        WizardElletorRuntimeViewModel wizardElletorRuntimeViewModel,
        WizardOpenXrDriverPageViewModel wizardOpenXrDriverPageViewModel,
        WizardHandTrackingVrgViewModel wizardHandTrackingPageViewModel,
        WizardSteamVrDriverPageViewModel wizardSteamVrDriverPageViewModel,
        WizardTrackingSystemPageViewModel wizardTrackingSystemPageViewModel,
        WizardReadyToGoPageViewModel wizardReadyToGoPageViewModel) : base(deviceConnectionHistoryService, navigationService, device,
            popupWindowProvider, dorranixWelcomePageService, wizardWelcomePageViewModel, wizardConnectionPageViewModel,
            wizardHardwareCheckViewModel, wizardOpenXrDriverPageViewModel, wizardSteamVrDriverPageViewModel, wizardReadyToGoPageViewModel)
    {
        _wizardElletorRuntimeViewModel = wizardElletorRuntimeViewModel;
        _wizardTrackingSystemPageViewModel = wizardTrackingSystemPageViewModel;
        _wizardDriversPageViewModel = wizardDriversPageViewModel;

        // Only ready-to-go gets a background here. The other pages keep whatever
        // BackgroundImageSource their view models already carry, and the base class copies it on
        // each selection.
        WizardReadyToGoPageViewModel.BackgroundImageSource = "/Images/ReadyToGoWallpaper.jpg";
        //Application main wizard Page
        Content = new ObservableCollection<WizardPageViewModelBase>(new List<WizardPageViewModelBase>
        {
            WizardWelcomePageViewModel,
            WizardConnectionPageViewModel,
            WizardHardwareCheckViewModel,
            _wizardDriversPageViewModel,
            _wizardTrackingSystemPageViewModel,
            WizardReadyToGoPageViewModel,
        });

        //setting actions to navigate next buttons
        foreach (WizardPageViewModelBase viewModel in Content.Take(Content.Count - 1))
        {
            // The last page is excluded because advancing from it would index past the end of
            // Content; it gets the completion command below.
            viewModel.NavigateToNext = new RelayCommand(_ => OnNavigatingNextAsync(), () => true);
        }

        //handling completed wizard event
        wizardReadyToGoPageViewModel.NavigateToNext =
            new RelayCommand(async _ => await OnWizardCompletedAsync(), () => true);

        // These four view models are subscribed whether or not they appear in Content. Hand
        // tracking is subscribed through the constructor parameter because it is not kept in a
        // field.
        _wizardElletorRuntimeViewModel.InstallationStateChanged += WizardInstallationPageViewModelBase_InstallationStateChanged;
        WizardOpenXrDriverPageViewModel.InstallationStateChanged += WizardInstallationPageViewModelBase_InstallationStateChanged;
        WizardSteamVrDriverPageViewModel.InstallationStateChanged += WizardInstallationPageViewModelBase_InstallationStateChanged;
        wizardHandTrackingPageViewModel.InstallationStateChanged += WizardInstallationPageViewModelBase_InstallationStateChanged;

        // Back is usable on the welcome page itself, where the base index-0 case cancels the
        // wizard and goes home.
        IsEnabledToGoBack = true;
    }

    protected override void OnNavigatingNextAsync()
    {
        // This is checked before the base call, so it fires when leaving the tracking system page
        // for ready-to-go. The Back button is hidden there, and ready-to-go's Next completes the
        // wizard.
        if (SelectedViewModel is WizardTrackingSystemPageViewModel)
        {
            IsNavigateBackButtonVisible = false;
        }

        base.OnNavigatingNextAsync();
    }
}
