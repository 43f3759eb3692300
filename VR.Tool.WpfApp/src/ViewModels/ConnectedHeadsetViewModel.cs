/*
 * Backs the connected-headset screen by joining the device, its registers, an eye service and a
 * system service. The injecting constructor builds the commands, subscribes to device and
 * system-service events, and reads the initial foveated-rendering and running-application state.
 * The VR view, virtual desktop, mixed reality and eye tracking commands each query the current
 * status from the system service, then start or stop. Pushed status changes come back through the
 * event handlers into bindable properties. When the device opens, OnOpenedStateChangedAsync
 * refreshes the statuses, the resolution, eye-tracking support and IPD, and re-evaluates which
 * commands can run.
 */
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Extensions;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Providers;
using VR.Tool.WpfApp.ViewModels.Charts;

namespace VR.Tool.WpfApp.ViewModels;

public class ConnectedHeadsetViewModel : ViewModelBase
{
    private readonly IWaitForReconnectDialogProvider _waitForReconnectDialogProvider;
    private readonly IPopupWindowProvider _popupWindowProvider;
    private readonly INavigationService _navigationService;
    private readonly ISystemService _systemService;
    private readonly IDevice _device;
    private readonly IEyeService _eyeService;
    private readonly IDoubleRegister _renderResolution;
    /// <summary>
    /// These four are typed IRelayCommand rather than ICommand so that OnOpenedStateChangedAsync
    /// can call RaiseCanExecuteChanged on them when the device opens or closes.
    /// </summary>
    private readonly IRelayCommand _mixedRealityCommand;
    private readonly IRelayCommand _eyeTrackingCommand;
    private readonly IRelayCommand _virtualDesktopCommand;
    private readonly IRelayCommand _vrViewCommand;

    private bool _isVrViewRunning;
    private bool _isVirtualDesktopRunning;
    private bool _isMixedRealityRunning;
    private bool _isEyeTrackingRunning;
    private bool _isFoveatedRenderingEnabled;
    private Resolution _renderingResolution;
    private RunningApplicationInfo _runningApplication;
    private bool _isRuntimeRunning;
    private bool _doesHeadsetSupportEyeTracking;
    /// <summary>
    /// IPD in meters as last reported by the device. This is separate from the LeftIpd and RightIpd
    /// register view models, which edit the registers.
    /// </summary>
    private double _ipdLeftMeters;
    private double _ipdRightMeters;
    private ICommand _showWizardCommand;

    /// <summary>
    /// Leaves every dependency and command null through null-forgiving assignments, so none of the
    /// members that use them can run on an instance built this way.
    /// </summary>
    public ConnectedHeadsetViewModel()
    {
        _renderResolution = null!;
        _navigationService = null!;
        _popupWindowProvider = null!;
        _systemService = null!;
        _device = null!;
        _eyeService = null!;
        _waitForReconnectDialogProvider = null!;

        ShowSettingsCommand = null!;
        CalibrateEyeTrackingCommand = null!;
        ResetHeadsetCommand = null!;
        CalibratePositionCommand = null!;
        AutoIpdCommand = null!;
        _vrViewCommand = null!;
        _virtualDesktopCommand = null!;
        _mixedRealityCommand = null!;
        _eyeTrackingCommand = null!;
        CameraProfileId = null!;
        LeftIpd = null!;
        RightIpd = null!;
        UpdateIpds = null!;
        MrIsConnected = null!;
        FpsChartViewModel = null!;
        _runningApplication = null!;
        _isRuntimeRunning = false;
    }

    public ConnectedHeadsetViewModel(
        IDevice device,
        IRegisters registers,
        IEyeService eyeService,
        INavigationService navigationService,
        IPopupWindowProvider popupWindowProvider,
        ISystemService systemService,
        IWaitForReconnectDialogProvider waitForReconnectDialogProvider,
        ICommandFactory commandFactory)
    {
        FpsChartViewModel = new FpsChartViewModel();
        _waitForReconnectDialogProvider = waitForReconnectDialogProvider;
        _popupWindowProvider = popupWindowProvider;
        _navigationService = navigationService;
        _systemService = systemService;
        _device = device;
        _eyeService = eyeService;
        // Captured once. The mixed-reality command's can-execute reads MrIsConnected.Value each
        // time it is evaluated.
        MrIsConnected = device.MrIsConnected;

        _renderResolution = registers.Rendering.RenderQuality;

        CameraProfileId = registers.Mr.CameraProfileId;
        // Deferred wrappers: edits stay in the view models until UpdateIpds writes both back to
        // their registers.
        LeftIpd = new DeferredDoubleRegisterViewModel(registers.Eyes.Ipd.LeftPd);
        RightIpd = new DeferredDoubleRegisterViewModel(registers.Eyes.Ipd.RightPd);

        // Writes the left value, then the right, each through its own Update.
        UpdateIpds = new RelayCommand(_ =>
        {
            LeftIpd.Update();
            RightIpd.Update();
        }, null);

        ShowSettingsCommand = new RelayCommand(
            _ => { OnShowSettingsCommand(); },
            () => true);
        // The factory receives both the async handler and the condition; this condition requires
        // only that the device is open.
        _vrViewCommand = commandFactory.CreateRuntimeRunningCommand(
            async parameter => await OnVrViewCommandAsync(),
            () => IsHeadsetConnected);
        _virtualDesktopCommand = commandFactory.CreateRuntimeRunningCommand(
            async parameter => await OnVirtualDesktopCommandAsync(),
            () => IsHeadsetConnected);
        // Mixed reality also requires the mixed-reality connection to report true.
        _mixedRealityCommand = commandFactory.CreateRuntimeRunningCommand(
            async parameter => await OnMixedRealityCommandAsync(),
            () => IsHeadsetConnected && MrIsConnected.Value);
        _eyeTrackingCommand = commandFactory.CreateRuntimeRunningCommand(
            async parameter => await OnEyeTrackingCommandAsync(),
            () => IsHeadsetConnected);
        // Gated on DoesHeadsetSupportEyeTracking instead of on connection. That flag is recomputed
        // only when the device opens, and RaiseCanExecuteChanged is then called on this command
        // and on AutoIpdCommand.
        CalibrateEyeTrackingCommand = commandFactory.CreateRuntimeRunningCommand(
            async parameter => await _eyeService.CalibrateEyesAsync(),
            () => DoesHeadsetSupportEyeTracking);
        // Plain RelayCommand rather than a factory command. It runs ResetHeadsetAsync, which asks
        // the user for confirmation first.
        ResetHeadsetCommand = new RelayCommand(
            async parameter => await ResetHeadsetAsync(),
            () => IsHeadsetConnected);
        CalibratePositionCommand = commandFactory.CreateRuntimeRunningCommand(
            async parameter => await _systemService.RunPositionCalibrationAsync(),
            () => IsHeadsetConnected);
        AutoIpdCommand = commandFactory.CreateRuntimeRunningCommand(
            async parameter => await _systemService.RunAutoIpdAsync(),
            () => DoesHeadsetSupportEyeTracking);
        // Handlers stay attached for as long as _device and _systemService raise these events; no
        // code here detaches them.
        _device.OpenedStateChanged += OnOpenedStateChangedAsync;
        _device.IpdChanged += Device_IpdChanged;
        ShowWizardCommand = new RelayCommand(
            parameter => _navigationService.Navigate(NavigationKeys.Wizard),
            () => true);

        _systemService.VrViewRunningStatusChanged += SystemService_VrViewRunningStatusChanged;
        _systemService.VirtualDesktopRunningStatusChanged += SystemService_VirtualDesktopRunningStatusChanged;
        _systemService.MixedRealityRunningStatusChanged += SystemService_MixedRealityRunningStatusChanged;
        _systemService.EyesTrackingEnabledChanged += SystemService_EyeTrackingRunningStatusChanged;
        _systemService.RenderingRecommendedResolutionChanged += SystemService_RenderingRecommendedResolutionChanged;
        _systemService.GraphicsFoveatedRenderingSupportedChanged +=
            SystemService_GraphicsFoveatedRenderingSupportedChanged;
        _systemService.GraphicsRenderingClientFpsChanged += SystemService_GraphicsRenderingClientFpsChanged;
        _systemService.NotificationProcessInfoChanged += SystemService_NotificationProcessInfoChanged;

        // Initial state is read after subscribing, so later changes arrive through the handlers.
        // _runningApplication and _isRuntimeRunning are assigned directly to their fields,
        // bypassing the property setters during construction.
        IsFoveatedRenderingEnabled = _systemService.GetFoveatedRenderingActive();
        _runningApplication = _systemService.GetRunningApplicationInfo();
        _isRuntimeRunning = _runningApplication.IsRuntimeRunning();
    }

    public ICommand ShowSettingsCommand { get; }

    public ICommand ShowWizardCommand
    {
        get => _showWizardCommand;
        set
        {
            if (!SetProperty(ref _showWizardCommand, value))
            {
                return;
            }
        }
    }

    public IRelayCommand CalibrateEyeTrackingCommand { get; }
    public ICommand ResetHeadsetCommand { get; }
    public ICommand CalibratePositionCommand { get; }
    public IRelayCommand AutoIpdCommand { get; }
    public ICommand VrViewCommand => _vrViewCommand;
    public ICommand VirtualDesktopCommand => _virtualDesktopCommand;
    public ICommand MixedRealityCommand => _mixedRealityCommand;
    public ICommand EyeTrackingCommand => _eyeTrackingCommand;
    public FpsChartViewModel FpsChartViewModel { get; }
    /// <summary>
    /// Passes through the device's own value object rather than copying the current value.
    /// </summary>
    public IDeviceValue<DeviceType> DeviceType => _device.DeviceType;
    public IDeviceValue<bool> MrIsConnected { get; }
    public Resolution RenderingResolution
    {
        get => _renderingResolution;
        private set
        {
            if (!SetProperty(ref _renderingResolution, value))
            {
                return;
            }
        }
    }

    /// <summary>
    /// Computed on each read with no backing field, which is why OnOpenedStateChangedAsync raises
    /// its change notification by name.
    /// </summary>
    public bool IsHeadsetConnected => _device.IsOpened;
    public IDoubleRegister RenderResolution => _renderResolution;

    public bool IsFoveatedRenderingEnabled
    {
        get => _isFoveatedRenderingEnabled;
        set
        {
            if (!SetProperty(ref _isFoveatedRenderingEnabled, value))
            {
                return;
            }
        }
    }

    public IIntegerRegister CameraProfileId { get; }
    public DeferredDoubleRegisterViewModel LeftIpd { get; }
    public DeferredDoubleRegisterViewModel RightIpd { get; }

    public double IpdLeftMeters
    {
        get => _ipdLeftMeters;
        set
        {
            if (!SetProperty(ref _ipdLeftMeters, value))
            {
                return;
            }
        }
    }

    public double IpdRightMeters
    {
        get => _ipdRightMeters;
        set
        {
            if (!SetProperty(ref _ipdRightMeters, value))
            {
                return;
            }
        }
    }

    public ICommand UpdateIpds { get; }

    public bool IsVrViewRunning
    {
        get => _isVrViewRunning;
        set
        {
            if (!SetProperty(ref _isVrViewRunning, value))
            {
                return;
            }
        }
    }

    public bool IsVirtualDesktopRunning
    {
        get => _isVirtualDesktopRunning;
        set
        {
            if (!SetProperty(ref _isVirtualDesktopRunning, value))
            {
                return;
            }
        }
    }

    public bool IsMixedRealityRunning
    {
        get => _isMixedRealityRunning;
        set
        {
            if (!SetProperty(ref _isMixedRealityRunning, value))
            {
                return;
            }
        }
    }

    public bool IsEyeTrackingRunning
    {
        get => _isEyeTrackingRunning;
        set
        {
            if (!SetProperty(ref _isEyeTrackingRunning, value))
            {
                return;
            }
        }
    }

    public bool IsRuntimeRunning
    {
        get => _isRuntimeRunning;
        set
        {
            if (!SetProperty(ref _isRuntimeRunning, value))
            {
                return;
            }
        }
    }

    public RunningApplicationInfo RunningApplication
    {
        get => _runningApplication;
        set
        {
            if (!SetProperty(ref _runningApplication, value))
            {
                return;
            }
        }
    }

    public bool DoesHeadsetSupportEyeTracking
    {
        get => _doesHeadsetSupportEyeTracking;
        set
        {
            if (!SetProperty(ref _doesHeadsetSupportEyeTracking, value))
            {
                return;
            }
        }
    }

    public void OnShowSettingsCommand()
    {
        _navigationService.Navigate(NavigationKeys.RenderingSettings);
    }

    /// <summary>
    /// Asks the service for the current status instead of trusting IsVrViewRunning. IsVrViewRunning
    /// itself changes only through SystemService_VrViewRunningStatusChanged or a device open.
    /// </summary>
    public async Task OnVrViewCommandAsync()
    {
        var isVrViewRunning = await _systemService.GetVrViewStatusAsync();

        if (!isVrViewRunning)
        {
            await _systemService.StartVrViewAsync();
        }
        else
        {
            await _systemService.StopVrViewAsync();
        }
    }

    /// <summary>
    /// Same query-then-toggle pattern as OnVrViewCommandAsync.
    /// </summary>
    public async Task OnVirtualDesktopCommandAsync()
    {
        var isVirtualDesktopRunning = await _systemService.GetVirtualDesktopStatusAsync();

        if (!isVirtualDesktopRunning)
        {
            await _systemService.StartVirtualDesktopAsync();
        }
        else
        {
            await _systemService.StopVirtualDesktopAsync();
        }
    }

    /// <summary>
    /// Start and stop both pass CameraProfileId.Value as read at the moment of the call.
    /// </summary>
    public async Task OnMixedRealityCommandAsync()
    {
        var isMixedRealityRunning = await _systemService.GetMixedRealityStatusAsync();

        if (!isMixedRealityRunning)
        {
            await _systemService.StartMixedRealityAsync(CameraProfileId.Value);
        }
        else
        {
            await _systemService.StopMixedRealityAsync(CameraProfileId.Value);
        }
    }

    public async Task OnEyeTrackingCommandAsync()
    {
        var isEyeTrackingRunning = await _systemService.GetStatusEyesTrackingAsync();

        if (!isEyeTrackingRunning)
        {
            await _systemService.StartEyeTrackingAsync();
        }
        else
        {
            await _systemService.StopEyeTrackingAsync();
        }
    }

    /// <summary>
    /// Declared async void because it is an event handler. Whoever raises OpenedStateChanged does
    /// not wait for the status refresh below.
    /// </summary>
    private async void OnOpenedStateChangedAsync(object? sender, EventArgs eventArgs)
    {
        // Runs on both open and close, so bindings and the three connection-gated toggles update
        // either way.
        OnPropertyChanged(nameof(IsHeadsetConnected));
        _vrViewCommand.RaiseCanExecuteChanged();
        _virtualDesktopCommand.RaiseCanExecuteChanged();
        _mixedRealityCommand.RaiseCanExecuteChanged();

        // Refreshes only on open. On close, the running flags, resolution and IPD keep their last
        // values.
        if (_device.IsOpened)
        {
            // Each status is awaited in turn, so the four queries run one after another.
            IsVrViewRunning = await _systemService.GetVrViewStatusAsync();
            IsVirtualDesktopRunning = await _systemService.GetVirtualDesktopStatusAsync();
            IsMixedRealityRunning = await _systemService.GetMixedRealityStatusAsync();
            IsEyeTrackingRunning = await _systemService.GetStatusEyesTrackingAsync();
            RenderingResolution = _systemService.GetStatusGraphicsRenderingRecommendedResolution();
            // True for every device type except the three listed. For one of those three, the flag
            // becomes false, and the RaiseCanExecuteChanged calls below disable auto IPD and eye
            // calibration.
            DoesHeadsetSupportEyeTracking = _device.DeviceType.Value
                is not (Core.Enums.DeviceType.Xtal3Lite
                or Core.Enums.DeviceType.Xtal3LiteMr
                or Core.Enums.DeviceType.Vr1Lite);
            AutoIpdCommand.RaiseCanExecuteChanged();
            CalibrateEyeTrackingCommand.RaiseCanExecuteChanged();

            // When Ipd has no value yet, the meters keep their previous values until
            // Device_IpdChanged supplies new ones.
            if (_device.Ipd.Value != null)
            {
                IpdLeftMeters = _device.Ipd.Value.LeftIpdMeters;
                IpdRightMeters = _device.Ipd.Value.RightIpdMeters;
            }
        }
    }

    /// <summary>
    /// Takes the meters from the event payload rather than reading _device.Ipd again.
    /// </summary>
    private void Device_IpdChanged(object? sender, IpdChangedEventArgs e)
    {
        IpdLeftMeters = e.IpdData.LeftIpdMeters;
        IpdRightMeters = e.IpdData.RightIpdMeters;
        OnPropertyChanged(nameof(IpdLeftMeters));
        OnPropertyChanged(nameof(IpdRightMeters));
    }

    private void SystemService_VrViewRunningStatusChanged(object? sender, RunningStatusEventArgs e)
    {
        IsVrViewRunning = e.IsRunning;
    }

    private void SystemService_VirtualDesktopRunningStatusChanged(object? sender, RunningStatusEventArgs e)
    {
        IsVirtualDesktopRunning = e.IsRunning;
    }

    private void SystemService_MixedRealityRunningStatusChanged(object? sender, RunningStatusEventArgs e)
    {
        IsMixedRealityRunning = e.IsRunning;
    }

    private void SystemService_EyeTrackingRunningStatusChanged(object? sender, IsEnabledEventArgs e)
    {
        IsEyeTrackingRunning = e.IsEnabled;
    }

    /// <summary>
    /// If the user declines, returns without resetting. Otherwise the reset is passed as a delegate
    /// to WaitForReconnectAsync, and that whole call is awaited.
    /// </summary>
    private async Task ResetHeadsetAsync()
    {
        var confirmed = _popupWindowProvider.ShowDecisionAndGetResult(
            TranslationManager.Instance.Translate("ResettingDevice_ConfirmationDialog"),
            PopupButtonType.Yes,
            PopupButtonType.No,
            TranslationManager.Instance.Translate("ResettingDevice_HeadsetRestart")
        );

        if (!confirmed)
        {
            return;
        }

        await _waitForReconnectDialogProvider.WaitForReconnectAsync(() => _device.ResetHeadsetAsync());
    }

    private void SystemService_GraphicsRenderingClientFpsChanged(object? sender,
        GraphicsRenderingClientFpsEventArgs e)
    {
        // Rounded to one decimal before charting: 89.96 becomes 90.0 and 72.34 becomes 72.3.
        FpsChartViewModel.Fps = Math.Round(e.Fps, 1);
    }

    private void SystemService_RenderingRecommendedResolutionChanged(object? sender, ResolutionChangedEventArgs e)
    {
        RenderingResolution = e.Resolution;
    }

    /// <summary>
    /// The supported-changed event drives IsFoveatedRenderingEnabled, the same property the
    /// constructor seeds from GetFoveatedRenderingActive.
    /// </summary>
    private void SystemService_GraphicsFoveatedRenderingSupportedChanged(object? sender, IsEnabledEventArgs e)
    {
        IsFoveatedRenderingEnabled = e.IsEnabled;
    }

    /// <summary>
    /// Replaces the application info and recomputes IsRuntimeRunning from that same object, so the
    /// two stay consistent.
    /// </summary>
    private void SystemService_NotificationProcessInfoChanged(object? sender,
        NotificationProcessInfoChangedEventArgs e)
    {
        RunningApplication = e.ApplicationInfo;
        IsRuntimeRunning = e.ApplicationInfo.IsRuntimeRunning();
    }
}
