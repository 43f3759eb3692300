/*
 * Backs the eye settings tab: it mirrors eye-tracking, heatmap and IPD state coming from the
 * device and the system service, and exposes registers and commands that send changes back. State
 * arrives through event handlers subscribed in the constructor. When the device opens, a handler
 * polls the three eye statuses and the current IPD, and later change events keep the same
 * properties in step. The toggle commands pass the current value of their bool property to the
 * service, whose change events then write the reported state back into those properties. TotalIpd
 * is derived from the two per-eye meter values and re-announced whenever either side changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Services;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Factories;
using VR.Tool.Core.Interfaces;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Device;
using VR.Tool.Device.EventArguments;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ViewModels;

public class EyesSettingsViewModel : ViewModelBase, IDisablesTab
{
    private readonly IDevice _device;
    private readonly ISystemService _systemService;
    private readonly IEyeService _eyeService;
    private bool _isEyeTrackingEnabled;
    private bool _isHeatmapOverlayShown;
    private bool _isHeatmapActivated;
    private bool _isTabEnabled;
    private float _ipdLeftMeters;
    private float _ipdRightMeters;
    private ObservableCollection<TextValueViewModel<bool>> _calibrationModes = new();
    /// <summary>
    /// Creates an instance with no device or services attached: no events are subscribed, commands
    /// and registers stay null, and the calibration mode list is empty.
    /// </summary>
    public EyesSettingsViewModel()
    {
        
    }

    public EyesSettingsViewModel(IDevice device, ISystemService systemService, ICommandFactory commandFactory, IEyeService eyeService, IEyes eyes, ILocalizedEnumViewModelFactory localizedEnumViewModelFactory)
    {
        _device = device;
        _systemService = systemService;
        _eyeService = eyeService;

        // Handlers are attached first, so that any open-state, IPD or status event raised
        // afterwards updates the properties below.
        _device.OpenedStateChanged += Device_OpenedStateChangedAsync;
        _device.IpdChanged += Device_IpdChanged;
        _systemService.EyesTrackingEnabledChanged += SystemService_EyesTrackingEnabledChanged;
        _systemService.EyesHeatmapEnabledChanged += SystemService_EyesHeatmapEnabledChanged;
        _systemService.EyesHeatmapOverlayEnabledChanged += SystemService_EyesHeatmapOverlayEnabledChanged;

        CalibrateIpdCommand = commandFactory.CreateRuntimeRunningCommand(async _ => await _systemService.RunAutoIpdAsync());
        ClearHeatmapCommand = new RelayCommand(async _ => await _systemService.ClearHeatmapAsync());
        CalibrateHeadPoseCommand = commandFactory.CreateRuntimeRunningCommand(_ => _systemService.EyesCalibrateHmdPosition());
        CalibrateEyeTrackingCommand = commandFactory.CreateRuntimeRunningCommand(async _ => await _eyeService.CalibrateEyesAsync());

        // Each toggle passes the property's value at the moment the command runs. The property
        // itself changes again only when the service raises its matching Changed event.
        ToggleEyeTrackingCommand = commandFactory.CreateRuntimeRunningCommand(async _ => await _systemService.SwitchEyeTrackingAsync(IsEyeTrackingEnabled));
        ToggleHeatmapCommand = new RelayCommand(async _ => await _systemService.SwitchHeatmapAsync(IsHeatmapActivated));
        SwitchHeatmapOverlayCommand = new RelayCommand(async _ => await _systemService.SwitchHeatmapOverlayAsync(IsHeatmapOverlayShown));
            
        CalibrationMode = eyes.EyeTracking.IsAdvancedCalibrationEnabled;
        AutoIpdAlgorithm = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(eyes.Ipd.AutoIpdAlgorithm);
        HeatmapType = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(eyes.EyeTracking.HeatmapType);
        RightEye = new DeferredDoubleRegisterViewModel(eyes.Ipd.RightPd);
        LeftEye = new DeferredDoubleRegisterViewModel(eyes.Ipd.LeftPd);
        // Any change to either per-eye register raises a notification for TotalIpd through
        // IpdValueChanged.
        eyes.Ipd.RightPd.RegisterWeakEventHandler(IpdValueChanged);
        eyes.Ipd.LeftPd.RegisterWeakEventHandler(IpdValueChanged);
        // The right register's limits stand for both eyes, and the total range is twice that
        // range; e.g. a Minimum of 0.03 gives 0.06.
        TotalIpdMinimum = eyes.Ipd.RightPd.Minimum * 2;
        TotalIpdMaximum = eyes.Ipd.RightPd.Maximum * 2;
        HeatmapTextureResolutionSliderValue = eyes.EyeTracking.HeatmapResolution;
        LayerOpacity = eyes.EyeTracking.HeatmapOpacity;
        IsEyeTrackingAutostartEnabled = eyes.EyeTracking.IsAutoStartEnabled;
        // Two fixed choices map the advanced-calibration flag: false shows the Simple text and
        // true shows the Advanced text. The text is translated once here, so it does not follow a
        // later language change.
        _calibrationModes.Add(new TextValueViewModel<bool>(TranslationManager.Instance.Translate("EyesSettings_Simple"), false));
        _calibrationModes.Add(new TextValueViewModel<bool>(TranslationManager.Instance.Translate("EyesSettings_Advanced"), true));
    }

    public ICommand CalibrateIpdCommand { get; }
    public ICommand CalibrateEyeTrackingCommand { get; }
    public ICommand CalibrateHeadPoseCommand { get; }
    public ICommand ClearHeatmapCommand { get; }
    public ICommand ToggleEyeTrackingCommand { get; }
    public ICommand ToggleHeatmapCommand { get; }
    public ICommand SwitchHeatmapOverlayCommand { get; }
    public DeferredDoubleRegisterViewModel LeftEye { get; }
    public DeferredDoubleRegisterViewModel RightEye { get; }
    /// <summary>
    /// [meters]
    /// </summary>
    public float IpdLeftMeters { get => _ipdLeftMeters; set => SetProperty(ref _ipdLeftMeters, value); }
    /// <summary>
    /// [meters]
    /// </summary>
    public float IpdRightMeters { get => _ipdRightMeters; set => SetProperty(ref _ipdRightMeters, value); }
    /// <summary>
    /// Computed on each read from the two meter fields, not from the LeftEye and RightEye
    /// registers; e.g. 0.031 + 0.032 gives about 0.063. Code that changes either side raises the
    /// notification itself.
    /// </summary>
    public double TotalIpd => IpdLeftMeters + IpdRightMeters;
    public double TotalIpdMinimum { get; }
    public double TotalIpdMaximum { get; }
    public LocalizedEnumViewModel<AutoIpdAlgorithmType> AutoIpdAlgorithm { get; }
    public IIntegerRegister HeatmapTextureResolutionSliderValue { get; }
    public IDoubleRegister LayerOpacity { get; }
    public BoolRegister IsEyeTrackingAutostartEnabled { get; }
    public BoolRegister CalibrationMode { get; }
    public LocalizedEnumViewModel<HeatmapType> HeatmapType { get; }
    public bool IsTabEnabled { get => _isTabEnabled; set => SetProperty(ref _isTabEnabled, value); }
    public bool IsEyeTrackingEnabled { get => _isEyeTrackingEnabled; set => SetProperty(ref _isEyeTrackingEnabled, value); }
    public bool IsHeatmapActivated { get => _isHeatmapActivated; set => SetProperty(ref _isHeatmapActivated, value); }
    public bool IsHeatmapOverlayShown { get => _isHeatmapOverlayShown; set => SetProperty(ref _isHeatmapOverlayShown, value); }
    public ObservableCollection<TextValueViewModel<bool>> CalibrationModes => _calibrationModes;

    /// <summary>
    /// Only raises a notification. TotalIpd still reads the meter fields, which this handler does
    /// not change.
    /// </summary>
    private void IpdValueChanged(object sender, EventArgs e)
    {
        OnPropertyChanged(nameof(TotalIpd));
    }
    /// <summary>
    /// This is async void because it is an event handler, so exceptions from the awaited status
    /// calls are not returned to the device that raised the event. Nothing happens when the device
    /// closes, so the last known values stay shown.
    /// </summary>
    private async void Device_OpenedStateChangedAsync(object sender, EventArgs e)
    {
        if (_device.IsOpened)
        {
            // The three statuses are read one after another, each await finishing before the next
            // request starts.
            IsEyeTrackingEnabled = await _systemService.GetStatusEyesTrackingAsync();
            IsHeatmapActivated = await _systemService.GetStatusEyesHeatmapAsync();
            IsHeatmapOverlayShown = await _systemService.GetStatusEyesHeatmapOverlayAsync();
            
            // The tab is disabled for Mr2, Sh2 and Mr3 devices and enabled for every other type.
            IsTabEnabled = _device.DeviceType.Value is not (DeviceType.Mr2 or DeviceType.Sh2 or DeviceType.Mr3);

            // The IPD may not be known yet when the device opens. In that case the meter values
            // stay as they were until an IpdChanged event arrives.
            if (_device.Ipd.Value != null)
            {
                IpdLeftMeters = _device.Ipd.Value.LeftIpdMeters;
                IpdRightMeters = _device.Ipd.Value.RightIpdMeters;
                OnPropertyChanged(nameof(TotalIpd));
            }
        }
    }
    /// <summary>
    /// Copies both per-eye distances from the event, then announces TotalIpd, which has no setter
    /// to raise it.
    /// </summary>
    private void Device_IpdChanged(object sender, IpdChangedEventArgs e)
    {
        IpdLeftMeters = e.IpdData.LeftIpdMeters;
        IpdRightMeters = e.IpdData.RightIpdMeters;
        OnPropertyChanged(nameof(TotalIpd));
    }
    /// <summary>
    /// The status handlers only copy the reported flag, so the properties show what the service
    /// reports, not what was last requested.
    /// </summary>
    private void SystemService_EyesTrackingEnabledChanged(object sender, IsEnabledEventArgs e)
    {
        IsEyeTrackingEnabled = e.IsEnabled;
    }
    
    private void SystemService_EyesHeatmapEnabledChanged(object sender, IsEnabledEventArgs e)
    {
        IsHeatmapActivated = e.IsEnabled;
    }
    
    private void SystemService_EyesHeatmapOverlayEnabledChanged(object sender, IsEnabledEventArgs e)
    {
        IsHeatmapOverlayShown = e.IsEnabled;
    }
}
