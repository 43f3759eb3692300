/*
 * Sets up the Dorranix setup wizard on top of WizardStrategyBase. It gives each page a background
 * image, fixes an eight-page order in Content, and wires each page's Next to step forward. The
 * last page and the welcome page's Skip both finish the wizard. Back starts disabled, is turned on
 * when leaving the welcome page, and is turned off when the selection is the connection page after
 * going back. A headset restart flagged in the injected WizardContext stops the base class from
 * restarting the wizard on disconnect, once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Dorranix;
using VR.Tool.WpfApp.Contexts;

namespace VR.Tool.WpfApp.Strategies;

/// <summary>
/// Dorranix wizard flow: welcome, connection, hardware check, OpenXR and SteamVR drivers, hand
/// tracking, summary, then ready-to-go. Back stays disabled on the first two pages.
/// </summary>
public sealed class DorranixWizardStrategy : WizardStrategyBase, IWizardStrategy
{
    /// <summary>
    /// Its WasHeadsetRestartedDuringAudioUpdate flag is read and reset in
    /// HandleDeviceOpenedStateChangedAsync to decide whether a disconnect should restart the
    /// wizard.
    /// </summary>
    private readonly WizardContext _wizardContext;
    private readonly WizardSummaryPageViewModel _wizardSummaryPageViewModel;
    private readonly WizardHandTrackingDorranixViewModel _wizardHandTrackingDorranixViewModel;

    /// <summary>
    /// The parameterless constructor leaves every dependency null and sets up no pages, commands or
    /// event handlers, so Content stays the base class's empty collection.
    /// </summary>
    public DorranixWizardStrategy()
    {
        _wizardSummaryPageViewModel = null!;
        _wizardHandTrackingDorranixViewModel = null!;
        _wizardContext = null!;
    }

    public DorranixWizardStrategy(IDeviceTypePassedWizardService deviceConnectionHistoryService, INavigationService navigationService,
        IDevice device, IPopupWindowProvider popupWindowProvider,
        IDorranixWelcomePageService dorranixWelcomePageService,
        WizardWelcomePageViewModel wizardWelcomePageViewModel,
        WizardConnectionPageViewModel wizardConnectionPageViewModel,
        WizardHardwareCheckDorranixViewModel wizardHardwareCheckViewModel,
        WizardHandTrackingDorranixViewModel wizardHandTrackingPageViewModel,
        WizardOpenXrDriverPageViewModel wizardOpenXrDriverPageViewModel,
        WizardSteamVrDriverPageViewModel wizardSteamVrDriverPageViewModel,
        WizardSummaryPageViewModel wizardSummaryPageViewModel,
        WizardReadyToGoPageViewModel wizardReadyToGoPageViewModel,
        WizardContext wizardContext) : base(deviceConnectionHistoryService, navigationService, device, popupWindowProvider, dorranixWelcomePageService,
            wizardWelcomePageViewModel, wizardConnectionPageViewModel, wizardHardwareCheckViewModel, wizardOpenXrDriverPageViewModel,
            wizardSteamVrDriverPageViewModel, wizardReadyToGoPageViewModel)
    {
        _wizardSummaryPageViewModel = wizardSummaryPageViewModel;
        _wizardHandTrackingDorranixViewModel = wizardHandTrackingPageViewModel;
        _wizardContext = wizardContext;

        // Skip finishes the wizard straight from the welcome page, so the device type is recorded
        // as passed exactly as when the last page completes.
        WizardWelcomePageViewModel.Skip = new RelayCommand(async _ => await OnWizardCompletedAsync(), () => true);
        WizardWelcomePageViewModel.BackgroundImageSource = "/Images/Dorranix/Wizard/WizardWelcomeBackground.png";
        WizardConnectionPageViewModel.BackgroundImageSource = "/Images/Dorranix/Wizard/WizardConnectionPageBackground.png";
        WizardHardwareCheckViewModel.BackgroundImageSource = "/Images/Dorranix/Wizard/WizardConnectionPageBackground.png";
        WizardOpenXrDriverPageViewModel.BackgroundImageSource = "/Images/Dorranix/Wizard/WizardOpenXrBackground.png";
        WizardSteamVrDriverPageViewModel.BackgroundImageSource = "/Images/Dorranix/Wizard/WizardSteamVrBackground.png";
        _wizardHandTrackingDorranixViewModel.BackgroundImageSource = "/Images/Dorranix/Wizard/WizardHandTrackingBackground.png";
        _wizardSummaryPageViewModel.BackgroundImageSource = "/Images/Dorranix/Wizard/WizardConnectionPageBackground.png";
        WizardReadyToGoPageViewModel.BackgroundImageSource = "/Images/Dorranix/Wizard/WizardReadyToGoBackground.png";

        //Application main wizard Page
        Content = new ObservableCollection<WizardPageViewModelBase>(new List<WizardPageViewModelBase>
        {
            WizardWelcomePageViewModel,
            WizardConnectionPageViewModel,
            WizardHardwareCheckViewModel,
            WizardOpenXrDriverPageViewModel,
            WizardSteamVrDriverPageViewModel,
            _wizardHandTrackingDorranixViewModel,
            _wizardSummaryPageViewModel,
            WizardReadyToGoPageViewModel,
        });

        //setting actions to next buttons
        foreach (var viewModel in Content.Take(Content.Count - 1))
        {
            // Every page except the last advances by index. Ready-to-go gets the completion
            // command below instead, so its Next never asks the base class to step past the end of
            // Content.
            viewModel.NavigateToNext = new RelayCommand(_ => OnNavigatingNextAsync(), () => true);
        }

        //handling completed wizard event
        wizardReadyToGoPageViewModel.NavigateToNext =
            new RelayCommand(async _ => await OnWizardCompletedAsync(), () => true);

        // Only these installation pages report installation state; the shared base handler
        // disables Back and Close while an installation is in progress.
        WizardOpenXrDriverPageViewModel.InstallationStateChanged += WizardInstallationPageViewModelBase_InstallationStateChanged;
        WizardSteamVrDriverPageViewModel.InstallationStateChanged += WizardInstallationPageViewModelBase_InstallationStateChanged;
        _wizardHandTrackingDorranixViewModel.InstallationStateChanged += WizardInstallationPageViewModelBase_InstallationStateChanged;

        // Back starts disabled because the wizard opens on the welcome page; OnNavigatingNextAsync
        // turns it on.
        IsEnabledToGoBack = false;
    }

    protected override void OnNavigatingNextAsync()
    {
        // This is checked before the base call changes SelectedViewModel, so it matches only when
        // leaving the welcome page.
        if (SelectedViewModel is WizardWelcomePageViewModel)
        {
            IsEnabledToGoBack = true;
        }

        base.OnNavigatingNextAsync();
    }

    protected override void OnNavigatingBackAsync()
    {
        base.OnNavigatingBackAsync();
        // If the selection is the connection page once the base call returns, Back is switched off
        // again.
        if (SelectedViewModel is WizardConnectionPageViewModel)
        {
            IsEnabledToGoBack = false;
        }
    }

    protected override async Task HandleDeviceOpenedStateChangedAsync()
    {
        // A disconnect while this flag is set is expected. The flag is consumed by resetting it to
        // false, and the base handling, which would warn and restart at the welcome page, is
        // skipped for this one event only.
        if (_wizardContext.WasHeadsetRestartedDuringAudioUpdate)
        {
            _wizardContext.WasHeadsetRestartedDuringAudioUpdate = false;
            return;
        }

        await base.HandleDeviceOpenedStateChangedAsync();
    }
}
