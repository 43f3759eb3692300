/*
 * Backs the admin page of the headset tool. It exposes the device's parameters, values and
 * commands for binding and keeps its own properties in step with device events. The constructor
 * takes the parameter and value objects straight from IDevice, builds the commands with their
 * can-execute checks, and subscribes to five events: the device's opened-state, IPD and IR
 * brightness events, the display detector's direct-mode event and the power settings event. When
 * the device opens, Device_OpenedStateChangedAsync reads lock status, ident, IPD, version info and
 * direct-mode capability into properties; when it closes, these are cleared and an open PWM dialog
 * is closed. Command handlers call the device or detector, open dialogs owned by the main window,
 * and log and show failures.
 */
namespace VR.Tool.WpfApp.ViewModels.FullTool
{
    using Selvelix.Common.Helpers;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Logging;
    using Microsoft.Win32;
    using Selvelix.WPF.Utils;
    using Selvelix.WPF.Utils.Commands;
    using Selvelix.WPF.Utils.Localization;
    using Selvelix.WPF.Utils.ViewModels;
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using VR.Tool.Common.Enums;
    using VR.Tool.Common.Providers;
    using VR.Tool.Core.Interfaces;
    using Selvelix.Common;
    using VR.Tool.WpfApp.Models;
    using VR.Tool.Core.Validators;
    using VR.Tool.Device.Enums;
    using VR.Tool.Core.Enums.Display;
    using VR.Tool.Core.Helpers;
    using VR.Tool.WpfApp.Exceptions;
    using VR.Tool.WpfApp.Views.FullTool;
    using VR.Tool.WpfApp.Helpers;
    using VR.Tool.Device.Helpers;
    using VR.Tool.Device.Extensions;
    using VR.Tool.Core.Models;
    using VR.Tool.Device.Models;
    using VR.Tool.Device.EventArguments;
    using VR.Tool.WpfApp.Extensions;
    using VR.Tool.WpfApp.Interfaces;
    using VR.Tool.WpfApp.Providers;
    using VR.Tool.WpfApp.Factories;
    using System.Diagnostics;
    using VR.Tool.WpfApp.Services;

    public partial class AdminViewModel : ViewModelBase
    {
        /// <summary>
        /// Step applied per click by the increase and decrease deadzone commands.
        /// OnChangeImuDeadzoneValue adds it and rejects any result outside the range below; it does
        /// not clamp.
        /// </summary>
        private const double _imuDeadzoneIncreaseChange = 0.1;
        private const double _imuDeadzoneDecreaseChange = -0.1;
        /// <summary>
        /// Inclusive bounds for the IMU deadzone. A step that would leave 0 to 10 is dropped: from
        /// 9.95, adding 0.1 gives 10.05, so the value stays 9.95 instead of becoming 10.
        /// </summary>
        private const double _imuDeadzoneMinimumValue = 0d;
        private const double _imuDeadzoneMaximumValue = 10d;

        private readonly ILogger<AdminViewModel> _logger;

        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly IWaitForReconnectDialogProvider _waitForReconnectDialogProvider;
        /// <summary>
        /// Its charts are filled before each PWM dialog opens, and it becomes that dialog's data
        /// context.
        /// </summary>
        private readonly LcdBacklightPwmSettingsViewModel _lcdBacklightPwmSettingsViewModel;
        private readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// Built once per instance. OnOpenLensCalibrationTool checks that this file exists before
        /// starting it, so a missing tool is reported in a popup rather than failing at start.
        /// </summary>
        private readonly string _lensCalibratorToolPath = PathHelper.CreateAbsolutePathInExecutableDirectory(Path.Combine("LensCalibrator", "LensCalibrator.exe"));

        /// <summary>
        /// The last PWM dialog opened by OnAdjustPwmAsync. It is kept so the device-closed branch
        /// of Device_OpenedStateChangedAsync can close it, and it stays null until the first dialog
        /// is opened.
        /// </summary>
        private LcdBacklightPwmSettingsView _lcdBacklightPwmSettingsView;
        private readonly IDisplayDetector _displayDetector;

        /// <summary>
        /// The servo IPD fields hold the positions read when the device opens and those pushed by
        /// IpdChanged. They are null while the device is closed or after a failed IPD read. The
        /// step handlers need left or right, plus minimum and maximum, to be set.
        /// </summary>
        private uint? _servoIpdLeft;

        private uint? _servoIpdRight;

        private uint? _servoIpdMaximum;

        private uint? _servoIpdMinimum;
        /// <summary>
        /// Stays null when the IPD response has no focus entry.
        /// </summary>
        private uint? _focus;
        private uint? _irBrightnessLeft;
        private uint? _irBrightnessRight;

        /// <summary>
        /// Copies the IPD response's Adjustable flag. It is reset to false when the read fails or
        /// the device closes.
        /// </summary>
        private bool _isIpdSettingEnabled = false;
        /// <summary>
        /// Follows the IsSupported flag of the device's combined IR brightness value and gates
        /// UpdateIrBrightnessCommand.
        /// </summary>
        private bool _isIrBrightnessSupported = false;

        /// <summary>
        /// Null before the first successful read and after the device closes; a failed read on open
        /// leaves it as it was. LockFirmwareCommand can run only for UnsafeCanLock.
        /// </summary>
        private FirmwareLockStatus? _firmwareLockStatus;

        private readonly IContext _context;

        private readonly IDiagnosticDumpCreator _diagnosticDumpCreator;

        /// <summary>
        /// Both hold device responses serialized to JSON and passed through
        /// ConvertJsonToHtmlHelper. They are null after a failed read or once the device closes.
        /// </summary>
        private string _identText;
        private string _versionInfo;

        /// <summary>
        /// Both flags are set from the detector's capability when the device opens, and both are
        /// set to false on close or when the capability query fails. Only the enabled flag also
        /// follows the detector's DirectModeChanged event.
        /// </summary>
        private bool _isDisplayDirectModeEnabled = false;
        private bool _isDisplayDirectModeSupported = false;

        /// <summary>
        /// True when the ident response carries a product id; gates SetProductIdCommand.
        /// </summary>
        private bool _isProductIdSupported = false;

        /// <summary>
        /// The device-backed members are the device's own parameter and value objects, so bindings
        /// reach the device directly. Subscribed handlers keep the simple properties in sync. The
        /// IPD, IR brightness, deadzone and display commands are synchronous; most others wrap an
        /// async handler in a lambda.
        /// </summary>
        public AdminViewModel(
            IDevice device,
            IContext context,
            ILogger<AdminViewModel> logger,
            IDisplayDetector displayDetector,
            IServiceProvider serviceProvider,
            IPowerSettingsModel powerSettingsModel,
            IPopupWindowProvider popupWindowProvider,
            IDiagnosticDumpCreator diagnosticDumpCreator,
            IWaitForReconnectDialogProvider waitForReconnectDialogProvider,
            IResettingDeviceParameterFactory resettingDeviceParameterFactory,
            HubCheckerViewModel hubCheckerViewModel,
            LcdBacklightPwmSettingsViewModel lcdBacklightPwmSettingsViewModel)
        {
            this._logger = logger;
            this._context = context;

            this._device = device;
            this._displayDetector = displayDetector;
            this._serviceProvider = serviceProvider;

            this.PowerSettingsModel = powerSettingsModel;
            // The supported-value arrays are rebuilt on every get, so this subscription is what
            // tells bindings to read them again.
            this.PowerSettingsModel.PowerSettingsChanged += this.PowerSettingsModel_PowerSettingsChanged;

            this._popupWindowProvider = popupWindowProvider;
            this._diagnosticDumpCreator = diagnosticDumpCreator;
            this._waitForReconnectDialogProvider = waitForReconnectDialogProvider;
            this._lcdBacklightPwmSettingsViewModel = lcdBacklightPwmSettingsViewModel;

            // These two handlers fill and clear the ident, lock, IPD, version and direct-mode
            // state. The constructor reads none of that state itself, so it keeps its defaults
            // until the device raises an event.
            this._device.OpenedStateChanged += this.Device_OpenedStateChangedAsync;
            this._device.IpdChanged += this.Device_IpdChanged;

            // External direct-mode changes are mirrored into the enabled flag only; the supported
            // flag keeps what was set on open.
            this._displayDetector.DirectModeChanged += (object sender, ValueChangedEventArgs<bool> e) => this.IsDisplayDirectModeEnabled = e.NewValue;

            this.FactoryResetCommand = new RelayCommand(async _ => await this.OnFactoryResetAsync());
            this.ResetDeviceCommand = new RelayCommand(async _ => await this.OnResetDeviceAsync());
            this.SetSerialNumberCommand = new RelayCommand(async _ => await this.OnSetSerialNumberAsync());
            // Can-execute reads IsProductIdSupported, which comes from the ident response read
            // when the device opens.
            this.SetProductIdCommand = new RelayCommand(async _ => await this.OnSetProductIdAsync(), () => this.IsProductIdSupported);

            this.RescanDisplayPortCommand = new RelayCommand(async _ => await this.OnRescanDisplayPortAsync());
            // Locking is offered only while the status is exactly UnsafeCanLock. A null status, either
            // unknown or while the device is closed, disables the command.
            this.LockFirmwareCommand = new RelayCommand(async _ => await this.OnLockFirmwareAsync(), () => this.FirmwareLockStatus == Device.Enums.FirmwareLockStatus.UnsafeCanLock);
            // Sends whatever the bound left and right positions hold, without clamping.
            this.UpdateIpdCommand = new RelayCommand(x => this.OnUpdateIpd());

            // The command parameter goes through Convert.ToInt32, so a string such as "-1" from
            // the view works as a signed step. The handlers clamp the result to the servo range
            // before sending.
            this.UpdateLeftIpdByParameterCommand = new RelayCommand(p => this.OnUpdateLeftIpdByParameter(Convert.ToInt32(p)));
            this.UpdateRightIpdByParameterCommand = new RelayCommand(p => this.OnUpdateRightIpdByParameter(Convert.ToInt32(p)));

            // The IMU status, enable, bias and deadzone members are the device's objects. The
            // deadzone commands below change ImuDeadzone.Value in fixed steps.
            this.MultiImuStatus = this._device.MultiImuStatus;
            this.IsImuEnabled = this._device.IsImuEnabled;
            this.BiasCompensation = this._device.BiasCompensation;
            this.ImuDeadzone = this._device.ImuDeadzone;

            this.IncreaseImuDeadzoneCommand = new RelayCommand(p => this.OnChangeImuDeadzoneValue(_imuDeadzoneIncreaseChange));
            this.DecreaseImuDeadzoneCommand = new RelayCommand(p => this.OnChangeImuDeadzoneValue(_imuDeadzoneDecreaseChange));

            // Both per-eye values are reread only while the combined IR brightness value reports
            // support.
            this.UpdateIrBrightnessCommand = new RelayCommand(x => this.OnUpdateIrBrightness(), () => this.IsIrBrightnessSupported);

            // Update is delegated entirely to the power settings model. Refresh also rereads the
            // screensaver flag first.
            this.UpdatePowerSettingsCommand = new RelayCommand(async _ => await this.PowerSettingsModel.UpdateAsync());
            this.RefreshPowerSettingsCommand = new RelayCommand(async _ => await this.OnRefreshPowerSettingsAsync());

            this.IsScreensaverEnabled = this._device.IsScreensaverEnabled;

            // The reset and the three forced screensaver states call the device directly, with no
            // error handling in this class.
            this.ResetPowerSettingsCommand = new RelayCommand(async _ => await this._device.ResetScreensaverAsync());
            this.ForceScreenOffCommand = new RelayCommand(async _ => await this._device.ForceScreensaverStateAsync(ScreensaverStateType.ScreenOff));
            this.ForceSleepCommand = new RelayCommand(async _ => await this._device.ForceScreensaverStateAsync(ScreensaverStateType.Sleep));
            this.ForceHibernateCommand = new RelayCommand(async _ => await this._device.ForceScreensaverStateAsync(ScreensaverStateType.Hibernate));

            this.CreateDiagosticDumpCommand = new RelayCommand(async _ => await this.OnCreateDiagosticDumpAsync());

            // Audio and resolution are wrapped by the resetting-parameter factory instead of being
            // used as the device gives them; both calls pass the same true argument.
            this.IsHmdAudioEnabled = resettingDeviceParameterFactory.Create(this._device.IsSoundEnabled, true);

            this.OpenLensCalibrationToolCommand = new RelayCommand(c => this.OnOpenLensCalibrationTool());

            this.RefreshDisplaySettingsCommand = new RelayCommand(_ => this.OnRefreshDisplaySettings());
            // Brightness goes through a deferred wrapper around the device parameter, and
            // OnRefreshDisplaySettings calls its Update.
            this.LcdBrightness = new DeferredDeviceParameterViewModel<int>(device.LcdBrightness);

            // TE PWM support is a read-only device value, and its Value gates AdjustPwmCommand.
            // Whether TE PWM is allowed is a settable parameter.
            this.IsTePwmSupported = this._device.IsTePwmSupported;
            this.IsTePwmAllowed = this._device.IsTePwmAllowed;

            this.LcdResolution = resettingDeviceParameterFactory.Create(this._device.LcdResolution, true);

            this.LcdResolutionDefault = this._device.LcdResolutionDefault;

            this.LcdResolutionDefaultTiled = this._device.LcdResolutionDefaultTiled;

            // Toggling needs an open device and a display whose capability was reported as Capable
            // or Enabled.
            this.ToggleDisplayDirectModeCommand = new RelayCommand(c => this.OnToggleDisplayDirectMode(), () => this._device.IsOpened && this.IsDisplayDirectModeSupported);

            this.IsLedLogoEnabled = this._device.IsLedLogoEnabled;
            this.LedLogoColor = this._device.LedLogoColor;
            // Through the weak registration helper, a color change raises a change notice for
            // LedLogoColorBrush, which builds its brush from the color on each read.
            this.LedLogoColor.RegisterValueChangedWeakEventHandler(this.LedLogoColor_RegisterValueChanged);
            this.SetLedLogoColorCommand = new RelayCommand(c => this.OnSetLedLogoColor());

            // Uptimes are read-only device values in minutes, bound as they are.
            this.HmdUptimeMinutes = this._device.HmdUptimeMinutes;
            this.DisplayUptimeMinutes = this._device.DisplayUptimeMinutes;

            // Offered only while the device reports TE PWM support.
            this.AdjustPwmCommand = new RelayCommand(async x => await this.OnAdjustPwmAsync(), () => this.IsTePwmSupported.Value);

            // The NVM dumps need an open device. The CPU stats dump has no such check and reports
            // failures through its own catch.
            this.ShowNvmJsonDumpCommand = new RelayCommand(async _ => await this.OnShowNvmJsonDumpAsync(), () => this._device.IsOpened);
            this.ShowNvmHexDumpCommand = new RelayCommand(async _ => await this.OnShowNvmHexDumpAsync(), () => this._device.IsOpened);

            this.ShowCpuStatsJsonDumpCommand = new RelayCommand(async _ => await this.OnShowCpuStatsJsonDumpAsync());

            this.ShowIcFlashWindowCommand = new RelayCommand(c =>
            {
            });

            // The HMD path writes both panels read from the headset. The display path writes one
            // EDID chosen from the displays the detector finds.
            this.ExtractEdidFromHmdCommand = new RelayCommand(async _ => await this.OnExtractEdidFromHmdAsync());
            this.ExtractEdidFromDisplayCommand = new RelayCommand(c => this.OnExtractEdidFromDisplay());

            this.SendBringupCommand = new RelayCommand(async _ => await this.OnSendBringupAsync());

            this.IsAnxPowerOn = this._device.IsAnxPowerOn;
            // Turning ANX power off also forces the HPD parameter off, through
            // IsAnxPowerOn_ValueChanged.
            this.IsAnxPowerOn.RegisterValueChangedWeakEventHandler(this.IsAnxPowerOn_ValueChanged);
            this.IsAnxHpdOn = this._device.IsAnxHpdOn;

            this.AnxResetChipCommand = new RelayCommand(async _ => await this.OnAnxResetChipAsync());
            this.AnxResetVideoCommand = new RelayCommand(async _ => await this.OnAnxResetVideoAsync());

            // The hub checker is injected and exposed as is, for its own part of the page.
            this.HubCheckerViewModel = hubCheckerViewModel;

            this.IrBrightnessLeft = this._device.IrBrightnessLeft;
            this.IrBrightnessRight = this._device.IrBrightnessRight;
            // The combined IR brightness value's IsSupported flag drives IsIrBrightnessSupported.
            // The per-eye parameters above are only reread by UpdateIrBrightnessCommand.
            this._device.IrBrightness.ValueChanged += this.IrBrightness_ValueChanged;
        }

        /// <summary>
        /// Sets dependencies, commands and device-backed members to null and subscribes no events.
        /// No handler in this class can be reached through an instance built this way.
        /// </summary>
        internal AdminViewModel()
        {
            this._context = null;
            this._device = null;
            this._logger = null;
            this._serviceProvider = null;
            this._lcdBacklightPwmSettingsViewModel = null;
            this._popupWindowProvider = null;

            this.FactoryResetCommand = null;
            this.ResetDeviceCommand = null;
            this.AdjustPwmCommand = null;
            this.RescanDisplayPortCommand = null;
            this.LockFirmwareCommand = null;
            this._waitForReconnectDialogProvider = null;
            this.SetSerialNumberCommand = null;
            this.SetProductIdCommand = null;

            this.UpdateIpdCommand = null;
            this.UpdateLeftIpdByParameterCommand = null;
            this.UpdateRightIpdByParameterCommand = null;

            this.MultiImuStatus = null;

            this.IsImuEnabled = null;
            this.BiasCompensation = null;
            this.ImuDeadzone = null;

            this.IncreaseImuDeadzoneCommand = null;
            this.DecreaseImuDeadzoneCommand = null;

            this.UpdateIrBrightnessCommand = null;

            this.PowerSettingsModel = null;
            this.UpdatePowerSettingsCommand = null;
            this.RefreshPowerSettingsCommand = null;

            this.IsScreensaverEnabled = null;
            this.ResetPowerSettingsCommand = null;
            this.ForceScreenOffCommand = null;
            this.ForceSleepCommand = null;
            this.ForceHibernateCommand = null;

            this.CreateDiagosticDumpCommand = null;

            this.IsHmdAudioEnabled = null;
            this.OpenLensCalibrationToolCommand = null;
            this.RefreshDisplaySettingsCommand = null;

            this.LcdBrightness = null;
            this.IsTePwmSupported = null;
            this.IsTePwmAllowed = null;

            this.IrBrightnessLeft = null;
            this.IrBrightnessRight = null;

            this.LcdResolution = null;
            this.LcdResolutionDefault = null;
            this.LcdResolutionDefaultTiled = null;

            this._displayDetector = null;

            this.ToggleDisplayDirectModeCommand = null;

            this.IsLedLogoEnabled = null;
            this.LedLogoColor = null;
            this.SetLedLogoColorCommand = null;

            this.HmdUptimeMinutes = null;
            this.DisplayUptimeMinutes = null;

            this.ShowNvmJsonDumpCommand = null;
            this.ShowNvmHexDumpCommand = null;
            this.ShowCpuStatsJsonDumpCommand = null;
            this._diagnosticDumpCreator = null;

            this.ShowIcFlashWindowCommand = null;

            this.ExtractEdidFromHmdCommand = null;
            this.ExtractEdidFromDisplayCommand = null;

            this.SendBringupCommand = null;

            this.AnxResetChipCommand = null;
            this.AnxResetVideoCommand = null;
            this.IsAnxPowerOn = null;
            this.IsAnxHpdOn = null;

            this.HubCheckerViewModel = null;
        }

        public bool IsFwSecured { get; set; }

        public ICommand FactoryResetCommand { get; }

        public ICommand ResetDeviceCommand { get; }

        public string IdentText
        {
            get => this._identText;
            set => this.SetProperty(ref this._identText, value);
        }

        public string VersionInfo
        {
            get => this._versionInfo;
            set => this.SetProperty(ref this._versionInfo, value);
        }

        /// <summary>
        /// The upper bound the step handlers clamp to. It is set from the IPD response's Max on
        /// open and is not touched by IpdChanged.
        /// </summary>
        public uint? ServoIpdMaximum
        {
            get => this._servoIpdMaximum;
            set => this.SetProperty(ref this._servoIpdMaximum, value);
        }

        public uint? ServoIpdMinimum
        {
            get => this._servoIpdMinimum;
            set => this.SetProperty(ref this._servoIpdMinimum, value);
        }

        /// <summary>
        /// Bound IPD positions. UpdateIpdCommand sends whatever these hold; a step handler changes
        /// one of them and then sends both.
        /// </summary>
        public uint? ServoIpdLeft
        {
            get => this._servoIpdLeft;
            set => this.SetProperty(ref this._servoIpdLeft, value);
        }

        public uint? ServoIpdRight
        {
            get => this._servoIpdRight;
            set => this.SetProperty(ref this._servoIpdRight, value);
        }

        public uint? Focus
        {
            get => this._focus;
            set => this.SetProperty(ref this._focus, value);
        }

        public bool IsIpdSettingEnabled
        {
            get => this._isIpdSettingEnabled;
            set => this.SetProperty(ref this._isIpdSettingEnabled, value);
        }

        public bool IsIrBrightnessSupported
        {
            get => this._isIrBrightnessSupported;
            set => this.SetProperty(ref this._isIrBrightnessSupported, value);
        }

        public IDeviceParameter<uint> IrBrightnessLeft { get; init; }

        public IDeviceParameter<uint> IrBrightnessRight { get; init; }

        public ICommand UpdateIrBrightnessCommand { get; init; }

        public IDeviceValue<MultiImuStatus> MultiImuStatus { get; init; }

        public ICommand UpdateIpdCommand { get; init; }

        public ICommand UpdateLeftIpdByParameterCommand { get; init; }

        public ICommand UpdateRightIpdByParameterCommand { get; init; }

        public bool IsMultiImuSupported { get; set; }


        public IDeviceParameter<bool> IsImuEnabled { get; init; }

        public IDeviceParameter<bool> BiasCompensation { get; init; }

        public IDeviceParameter<double> ImuDeadzone { get; init; }

        public ICommand IncreaseImuDeadzoneCommand { get; init; }

        public ICommand DecreaseImuDeadzoneCommand { get; init; }

        public ICommand AdjustPwmCommand { get; init; }

        public ICommand RescanDisplayPortCommand { get; }

        public ICommand SetSerialNumberCommand { get; init; }

        public ICommand SetProductIdCommand { get; init; }

        public FirmwareLockStatus? FirmwareLockStatus
        {
            get => this._firmwareLockStatus;
            set => this.SetProperty(ref this._firmwareLockStatus, value);
        }

        public ICommand LockFirmwareCommand { get; init; }

        public IPowerSettingsModel PowerSettingsModel { get; init; }

        /// <summary>
        /// Each get wraps the model's current values in a new array. After a PowerSettingsChanged
        /// notice, bindings therefore read a fresh array.
        /// </summary>
        public TimeSpanWithTextRepresentation[] ScreenOffSupportedValues => this.PowerSettingsModel.ScreenOffSupportedValues.Select(value => new TimeSpanWithTextRepresentation() { Value = value }).ToArray();
        public TimeSpanWithTextRepresentation[] SleepSupportedValues => this.PowerSettingsModel.SleepSupportedValues.Select(value => new TimeSpanWithTextRepresentation() { Value = value }).ToArray();
        public TimeSpanWithTextRepresentation[] HibernateSupportedValues => this.PowerSettingsModel.HibernateSupportedValues.Select(value => new TimeSpanWithTextRepresentation() { Value = value }).ToArray();

        public ICommand UpdatePowerSettingsCommand { get; init; }

        public ICommand RefreshPowerSettingsCommand { get; init; }

        public IDeviceParameter<bool> IsScreensaverEnabled { get; init; }

        public ICommand ResetPowerSettingsCommand { get; init; }
        public ICommand ForceScreenOffCommand { get; init; }
        public ICommand ForceSleepCommand { get; init; }
        public ICommand ForceHibernateCommand { get; init; }

        public ICommand CreateDiagosticDumpCommand { get; init; }

        public IDeviceParameter<bool> IsHmdAudioEnabled { get; init; }

        public ICommand OpenLensCalibrationToolCommand { get; init; }

        public ICommand RefreshDisplaySettingsCommand { get; init; }

        public DeferredDeviceParameterViewModel<int> LcdBrightness { get; init; }

        public IDeviceValue<bool> IsTePwmSupported { get; init; }

        public IDeviceParameter<bool> IsTePwmAllowed { get; init; }

        public IDeviceParameterWithSupportedValues<string> LcdResolution { get; init; }

        public IDeviceValue<string> LcdResolutionDefault { get; init; }

        public IDeviceValue<string> LcdResolutionDefaultTiled { get; init; }

        /// <summary>
        /// Gets or sets a value indicating whether direct mode is enabled on the display driver
        /// </summary>
        public bool IsDisplayDirectModeEnabled
        {
            get => this._isDisplayDirectModeEnabled;
            set => this.SetProperty(ref this._isDisplayDirectModeEnabled, value);
        }

        /// <summary>
        /// Gets or sets a <see langword="bool"/> a <see langword="value"/> indicating whether direct mode for the currently
        /// detected display is supported
        /// </summary>
        public bool IsDisplayDirectModeSupported
        {
            get => this._isDisplayDirectModeSupported;
            set => this.SetProperty(ref this._isDisplayDirectModeSupported, value);
        }

        public bool IsProductIdSupported
        {
            get => this._isProductIdSupported;
            set => this.SetProperty(ref this._isProductIdSupported, value);
        }

        public ICommand ToggleDisplayDirectModeCommand { get; init; }

        public IDeviceParameter<bool> IsLedLogoEnabled { get; init; }

        public IDeviceParameter<System.Drawing.Color> LedLogoColor { get; init; }

        /// <summary>
        /// Builds a new brush on every get. LedLogoColor_RegisterValueChanged raises the notice
        /// that makes bindings read it again.
        /// </summary>
        public SolidColorBrush LedLogoColorBrush => new SolidColorBrush(this.LedLogoColor.Value.ToWindowsMediaColor());

        public ICommand SetLedLogoColorCommand { get; init; }

        public IDeviceValue<int> HmdUptimeMinutes { get; init; }

        public IDeviceValue<int> DisplayUptimeMinutes { get; init; }

        public ICommand ShowNvmJsonDumpCommand { get; init; }
        public ICommand ShowNvmHexDumpCommand { get; init; }

        public ICommand ShowCpuStatsJsonDumpCommand { get; init; }

        public ICommand ShowIcFlashWindowCommand { get; init; }

        public ICommand ExtractEdidFromHmdCommand { get; init; }

        public ICommand ExtractEdidFromDisplayCommand { get; init; }

        public ICommand SendBringupCommand { get; init; }

        public IDeviceParameter<bool> IsAnxPowerOn { get; init; }

        public IDeviceParameter<bool> IsAnxHpdOn { get; init; }

        public ICommand AnxResetChipCommand { get; init; }

        public ICommand AnxResetVideoCommand { get; init; }

        public HubCheckerViewModel HubCheckerViewModel { get; init; }
        
        /// <summary>
        /// Only raises notices; the arrays are rebuilt when bindings read the three properties
        /// again.
        /// </summary>
        private void PowerSettingsModel_PowerSettingsChanged(object sender, EventArgs e)
        {
            this.OnPropertyChanged(nameof(this.ScreenOffSupportedValues));
            this.OnPropertyChanged(nameof(this.SleepSupportedValues));
            this.OnPropertyChanged(nameof(this.HibernateSupportedValues));
        }

        /// <summary>
        /// The reset is handed to the reconnect dialog provider as a delegate instead of being
        /// awaited here. The provider's task is what this handler awaits.
        /// </summary>
        private async Task OnResetDeviceAsync()
        {
            await this._waitForReconnectDialogProvider.WaitForReconnectAsync(() => this._device.ResetHeadsetAsync());
        }

        /// <summary>
        /// The headset restores its stored settings and restarts, so the reconnect is awaited as for a reset.
        /// </summary>
        private async Task OnFactoryResetAsync()
        {
            // Same pattern as the reset, with the factory reset call as the delegate.
            await this._waitForReconnectDialogProvider.WaitForReconnectAsync(() => this._device.FactoryResetAsync());
        }

        private async Task OnAdjustPwmAsync()
        {
            // Charts are filled before the window exists, so the dialog opens with data. If
            // filling throws, no dialog is shown.
            await this._lcdBacklightPwmSettingsViewModel.PopulateChartsAsync();

            // Stored in the field before ShowDialog, so a device close while the modal dialog is
            // up can close it.
            this._lcdBacklightPwmSettingsView =
                new LcdBacklightPwmSettingsView
                {
                    Owner = this._serviceProvider.GetRequiredService<MainWindow>(),
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    DataContext = _lcdBacklightPwmSettingsViewModel
                };

            // Blocks until the window closes, whether by the user or by the device-closed handler.
            this._lcdBacklightPwmSettingsView.ShowDialog();
        }

        private async Task OnRescanDisplayPortAsync()
        {
            // A scan failure is logged and shown with the same translated message, and nothing
            // else changes.
            try
            {
                await this._device.ScanDisplayPortAsync();
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_DisplayPort_ScanError"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_DisplayPort_ScanError"));
            }
        }

        /// <summary>
        /// This is async void because it is an event handler, so its exceptions cannot reach the
        /// raiser; each step catches its own. IsOpened is read on every call to choose between
        /// loading and clearing.
        /// </summary>
        private async void Device_OpenedStateChangedAsync(object sender, EventArgs e)
        {
            if (this._device.IsOpened == true)
            {
                // Each query has its own try, so a failure affects only its own properties and the
                // later queries still run. Each error popup waits for close before the next query
                // starts.
                try
                {
                    this.FirmwareLockStatus = await this._device.GetFirmwareLockStatusAsync();
                }
                catch (Exception ex)
                {
                    this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_GetFirmwareLockStatusError"));
                    this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_GetFirmwareLockStatusError"));
                }

                try
                {
                    var identResponse = await this._device.GetIdentResponseAsync();
                    this.IdentText = ConvertJsonToHtmlHelper.Process(JsonSerializerHelper.Serialize(identResponse));
                    // A null ProductId leaves product id editing disabled through
                    // SetProductIdCommand's can-execute.
                    this.IsProductIdSupported = identResponse.ProductId != null;
                }
                catch (Exception ex)
                {
                    this.IdentText = null;
                    this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_IdentDataError"));
                    this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_IdentDataError"));
                }

                try
                {
                    var ipdResponse = await this._device.GetIpdResponseAsync();
                    // The adjustable flag, min, max, both panel positions and the optional focus
                    // all come from one response. A missing focus entry leaves Focus null.
                    this.IsIpdSettingEnabled = ipdResponse.Adjustable;

                    this.ServoIpdMaximum = ipdResponse.Max;
                    this.ServoIpdMinimum = ipdResponse.Min;
                    this.ServoIpdLeft = ipdResponse.LeftPanel.Ipd;
                    this.ServoIpdRight = ipdResponse.RightPanel.Ipd;

                    this.Focus = ipdResponse.Focus?.Ipd;
                }
                catch (Exception ex)
                {
                    this.IsIpdSettingEnabled = false;
                    // The chained assignment nulls all five values at once, so the step handlers'
                    // guards stay unsatisfied until a later successful read.
                    this.ServoIpdMaximum =
                    this.ServoIpdMinimum =
                    this.ServoIpdLeft =
                    this.ServoIpdRight =
                    this.Focus = null;

                    this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_GetIpdError"));
                    this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_GetIpdError"));
                }

                try
                {
                    var versionInfo = await this._device.GetVersionInfoResponseAsync();
                    this.VersionInfo = ConvertJsonToHtmlHelper.Process(JsonSerializerHelper.Serialize(versionInfo));
                }
                catch (Exception ex)
                {
                    this.VersionInfo = null;
                    this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_VersionInfo_Error"));
                    this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_VersionInfo_Error"));
                }

                try
                {
                    // Capability maps to the two flags as follows: NotSupported gives false and
                    // false, Capable gives true and false, Enabled gives true and true. Any other
                    // value leaves both flags as they were.
                    DirectModeCapability status = this._displayDetector.GetDisplayDirectModeCapability();
                    switch (status)
                    {
                        case DirectModeCapability.NotSupported:
                            this.IsDisplayDirectModeSupported = false;
                            this.IsDisplayDirectModeEnabled = false;
                            break;

                        case DirectModeCapability.Capable:
                            this.IsDisplayDirectModeSupported = true;
                            this.IsDisplayDirectModeEnabled = false;
                            break;

                        case DirectModeCapability.Enabled:
                            this.IsDisplayDirectModeSupported = true;
                            this.IsDisplayDirectModeEnabled = true;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    this.IsDisplayDirectModeSupported = false;
                    this.IsDisplayDirectModeEnabled = false;
                    this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_GetStatusError"));
                    this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_GetStatusError"));
                }
            }
            else
            {
                // Closing clears every read value and the IPD state and turns direct mode off,
                // which also turns off the commands gated on them.
                this.FirmwareLockStatus = null;

                this.IdentText = null;
                this.VersionInfo = null;

                this.IsIpdSettingEnabled = false;
                this.ServoIpdMaximum =
                this.ServoIpdMinimum =
                this.ServoIpdLeft =
                this.ServoIpdRight =
                this.Focus = null;

                this.IsDisplayDirectModeSupported = false;
                this.IsDisplayDirectModeEnabled = false;

                // The dialog is closed through the context's BeginInvoke rather than directly. The
                // null-conditional call covers the case where no PWM dialog was ever opened.
                this._context.BeginInvoke(() =>
                {
                    this._lcdBacklightPwmSettingsView?.Close();
                });
            }
        }

        /// <summary>
        /// Pushes live positions into the bound properties. Min, Max and IsIpdSettingEnabled keep
        /// the values read on open.
        /// </summary>
        private void Device_IpdChanged(object sender, IpdChangedEventArgs e)
        {
            this.ServoIpdLeft = e.IpdData.LeftIpd;
            this.ServoIpdRight = e.IpdData.RightIpd;
            this.Focus = e.IpdData.Focus;
        }

        private async Task OnLockFirmwareAsync()
        {
            var result = this._popupWindowProvider.ShowDecisionAndGetResult(TranslationManager.Instance.Translate("FullTool_Admin_FirmwareLockConfirmation"), PopupButtonType.Yes, PopupButtonType.No);
            // Only an explicit Yes proceeds. The lock status is read back after locking so the
            // Lock command's can-execute, which needs UnsafeCanLock, disables itself.
            if (result == false)
            {
                return;
            }

            // A failure in either the lock or the readback leaves FirmwareLockStatus unchanged and
            // is logged and shown.
            try
            {
                await this._device.LockFirmwareAsync();
                this.FirmwareLockStatus = await this._device.GetFirmwareLockStatusAsync();
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_LockingFirmwareError"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_LockingFirmwareError"));
            }
        }

        /// <summary>
        /// Prompts with the current serial from a fresh ident read. The new serial is sent through
        /// the same reconnect wait used for a reset.
        /// </summary>
        private async Task OnSetSerialNumberAsync()
        {
            // Not wrapped in a try, so a failed ident read ends the handler before any prompt
            // appears.
            var identResponse = await this._device.GetIdentResponseAsync();


            (bool isPositiveResult, string serialNumber) = this._popupWindowProvider.ShowInputAndGetResult(TranslationManager.Instance.Translate("FullTool_Admin_SetSerialNumber"), PopupButtonType.Yes, PopupButtonType.No, identResponse.Sn, new SerialNumberValidator());

            // Cancelling, or confirming the unchanged text, sends nothing. The comparison is on
            // strings, so "0A" against a stored "A" counts as a change.
            if (isPositiveResult == false || serialNumber == identResponse.Sn)
            {
                return;
            }

            // The text is parsed as hexadecimal, so "1F" becomes 31. Convert throws for text that
            // is not hex or does not fit in 32 bits.
            var serialNumberConvertedFromHex = Convert.ToUInt32(serialNumber, 16);

            await this._waitForReconnectDialogProvider.WaitForReconnectAsync(() => this._device.SetSerialNumberAsync(serialNumberConvertedFromHex));
        }

        /// <summary>
        /// Unlike the serial number, the product id is sent as a string and without a reconnect
        /// wait. The ident is then read again so IdentText shows the new value.
        /// IsProductIdSupported is not recomputed here.
        /// </summary>
        private async Task OnSetProductIdAsync()
        {
            var identResponse = await this._device.GetIdentResponseAsync();
            (bool isPositiveResult, string productId) = this._popupWindowProvider.ShowInputAndGetResult(TranslationManager.Instance.Translate("FullTool_Admin_SetProductIdPopupText"), PopupButtonType.Yes, PopupButtonType.No, identResponse.ProductId, new ProductIdValidator());

            if (isPositiveResult == false || productId == identResponse.ProductId)
            {
                return;
            }

            await this._device.SetProductIdAsync(productId);

            var updatedIdentResponse = await this._device.GetIdentResponseAsync();

            this.IdentText = ConvertJsonToHtmlHelper.Process(JsonSerializerHelper.Serialize(updatedIdentResponse));
        }

        private void OnUpdateIpd()
        {
            this.SetIpdValues();
        }

        /// <summary>
        /// Moves the left position by a signed step and sends both positions. With a minimum of 55
        /// and a maximum of 75: left 60 with offset -3 gives 57, which is kept; left 72 with offset
        /// 5 gives 77, which is clamped to 75.
        /// </summary>
        private void OnUpdateLeftIpdByParameter(int offset)
        {
            Guard.IsNotNullInContext(ServoIpdLeft);
            Guard.IsNotNullInContext(ServoIpdMinimum);
            Guard.IsNotNullInContext(ServoIpdMaximum);

            // The sum of the uint value and the int offset is computed as a long, then cast to
            // uint before the bounds are applied.
            var newLeftIpd = (uint)(this.ServoIpdLeft.Value + offset);

            newLeftIpd = newLeftIpd < this.ServoIpdMinimum.Value ? this.ServoIpdMinimum.Value : newLeftIpd;
            newLeftIpd = newLeftIpd > this.ServoIpdMaximum.Value ? this.ServoIpdMaximum.Value : newLeftIpd;

            this.ServoIpdLeft = newLeftIpd;

            // Both sides are sent, so the right value goes out unchanged.
            this.SetIpdValues();
        }

        /// <summary>
        /// Mirrors the left handler for the right position, with the same clamp to the servo range
        /// and the same send of both sides.
        /// </summary>
        private void OnUpdateRightIpdByParameter(int offset)
        {
            Guard.IsNotNullInContext(ServoIpdRight);
            Guard.IsNotNullInContext(ServoIpdMinimum);
            Guard.IsNotNullInContext(ServoIpdMaximum);

            var newRightIpd = (uint)(this.ServoIpdRight.Value + offset);

            newRightIpd = newRightIpd < this.ServoIpdMinimum.Value ? this.ServoIpdMinimum.Value : newRightIpd;
            newRightIpd = newRightIpd > this.ServoIpdMaximum.Value ? this.ServoIpdMaximum.Value : newRightIpd;

            this.ServoIpdRight = newRightIpd;

            this.SetIpdValues();
        }

        /// <summary>
        /// Sends both positions in one synchronous device call. The guards come before the .Value
        /// reads on the nullable fields.
        /// </summary>
        private void SetIpdValues()
        {
            Guard.IsNotNullInContext(ServoIpdLeft);
            Guard.IsNotNullInContext(ServoIpdRight);

            this._device.SetIpdValues(this.ServoIpdLeft.Value, this.ServoIpdRight.Value);
        }

        /// <summary>
        /// Two examples with the decrease step: 2.0 gives 1.9, which is written; 0.05 gives -0.05,
        /// so nothing changes.
        /// </summary>
        private void OnChangeImuDeadzoneValue(double change)
        {
            double expectedImuDeadzoneValue = this.ImuDeadzone.Value + change;
            if (expectedImuDeadzoneValue >= _imuDeadzoneMinimumValue && expectedImuDeadzoneValue <= _imuDeadzoneMaximumValue)
            {
                // The new value is assigned to the device parameter object itself, so bindings on
                // ImuDeadzone see it.
                this.ImuDeadzone.Value = expectedImuDeadzoneValue;
            }
        }

        /// <summary>
        /// The screensaver flag is reread first, then the model's refresh is awaited.
        /// </summary>
        private async Task OnRefreshPowerSettingsAsync()
        {
            this.IsScreensaverEnabled.UpdateValue();
            await this.PowerSettingsModel.RefreshAsync();
        }

        /// <summary>
        /// Both per-eye values are reread. Support is tracked separately, from the combined value's
        /// event.
        /// </summary>
        private void OnUpdateIrBrightness()
        {
            this.IrBrightnessLeft.UpdateValue();
            this.IrBrightnessRight.UpdateValue();
        }

        private void IrBrightness_ValueChanged(object sender, EventArgs e)
        {
            // A null value counts as unsupported, which keeps UpdateIrBrightnessCommand disabled.
            this.IsIrBrightnessSupported = this._device.IrBrightness.Value?.IsSupported ?? false;
        }

        private void OnOpenLensCalibrationTool()
        {
            // The path goes into both the log entry and the popup, so the expected location of the
            // tool is visible.
            if (File.Exists(this._lensCalibratorToolPath) == false)
            {
                this._logger.LogError(TranslationManager.Instance.Translate("FullTool_Admin_MrIotr_CalibrationToolNotFound", this._lensCalibratorToolPath));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_MrIotr_CalibrationToolNotFound", this._lensCalibratorToolPath));
                return;
            }

            // Started without waiting; the tool runs on its own, apart from this window.
            Process.Start(this._lensCalibratorToolPath);
        }

        /// <summary>
        /// Rereads both TE PWM values and the brightness wrapper. IsTePwmSupported feeds
        /// AdjustPwmCommand's can-execute.
        /// </summary>
        private void OnRefreshDisplaySettings()
        {
            this.IsTePwmAllowed.UpdateValue();
            this.IsTePwmSupported.UpdateValue();
            this.LcdBrightness.Update();
        }

        /// <summary>
        /// Passes the bound flag to the detector. On failure the flag is put back. A
        /// SetDirectModeException carries the actual state, which is used. For any other exception
        /// the flag is inverted, undoing the value that was passed.
        /// </summary>
        private void OnToggleDisplayDirectMode()
        {
            try
            {
                this._displayDetector.ToggleDisplayDirectMode(this.IsDisplayDirectModeEnabled);
            }
            catch (SetDirectModeException ex)
            {
                this.IsDisplayDirectModeEnabled = ex.CurrentState;
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_ToggleFailed"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_ToggleFailed"));
            }
            catch (Exception ex)
            {
                this.IsDisplayDirectModeEnabled = !this.IsDisplayDirectModeEnabled;
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_UnexpectedError"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_UnexpectedError"));
            }
        }

        private void LedLogoColor_RegisterValueChanged(object sender, EventArgs e)
        {
            this.OnPropertyChanged(nameof(this.LedLogoColorBrush));
        }

        /// <summary>
        /// A null result means the picker was dismissed, and the color stays. Otherwise the chosen
        /// color is assigned to the device parameter, and its change handler then refreshes the
        /// brush.
        /// </summary>
        private void OnSetLedLogoColor()
        {
            var colorPickerDialogResult = this._popupWindowProvider.ShowColorPickerAndGetResult(this.LedLogoColor.Value, PopupButtonType.Yes, PopupButtonType.No);
            if (colorPickerDialogResult != null)
            {
                this.LedLogoColor.Value = (System.Drawing.Color)colorPickerDialogResult;
            }
        }

        /// <summary>
        /// Verify runs on the response as received, before Decode and Indent change it, and its
        /// three flags go to the view next to the texts. A null section is shown as an empty string
        /// instead of being passed to the HTML converter.
        /// </summary>
        private async Task OnShowNvmJsonDumpAsync()
        {
            var nvmDumpResponse = await this._device.GetNvmDumpResponseAsync();
            (bool isRoOk, bool isRwOk, bool isRwBckOk) = nvmDumpResponse.Verify();
            nvmDumpResponse.Decode();
            nvmDumpResponse.Indent();

            this.ShowDumpNvmView(
                nvmDumpResponse.Ro != null ? ConvertJsonToHtmlHelper.Process(nvmDumpResponse.Ro) : string.Empty,
                nvmDumpResponse.Rw != null ? ConvertJsonToHtmlHelper.Process(nvmDumpResponse.Rw) : string.Empty,
                nvmDumpResponse.RwBck != null ? ConvertJsonToHtmlHelper.Process(nvmDumpResponse.RwBck) : string.Empty,
                isRoOk,
                isRwOk,
                isRwBckOk);
        }

        /// <summary>
        /// The hex view converts the same kind of response in place and passes the sections on
        /// unchanged. The OK flags keep their default of true.
        /// </summary>
        private async Task OnShowNvmHexDumpAsync()
        {
            var nvmDumpResponse = await this._device.GetNvmDumpResponseAsync();
            nvmDumpResponse.ToHexDump();
            this.ShowDumpNvmView(nvmDumpResponse.Ro, nvmDumpResponse.Rw, nvmDumpResponse.RwBck);
        }

        /// <summary>
        /// Builds a modal dump window owned by the main window, with a new view model filled from
        /// the arguments. It returns only once the window closes.
        /// </summary>
        private void ShowDumpNvmView(string rotext,
            string rwtext,
            string rvbcktext,
            bool isRoOk = true,
            bool isRwOk = true,
            bool isRwBckOk = true)
        {
            var dumpNvmView = new NvmDumpView
            {
                Owner = this._serviceProvider.GetRequiredService<MainWindow>(),
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                DataContext = new NvmDumpViewModel
                {
                    RoText = rotext,
                    RwText = rwtext,
                    RwBckText = rvbcktext,
                    IsRoOk = isRoOk,
                    IsRwOk = isRwOk,
                    IsRwBckOk = isRwBckOk
                }
            };

            dumpNvmView.ShowDialog();
        }

        /// <summary>
        /// Reading, serializing and showing the dialog share one try. A failure at any step,
        /// including while the window is shown, is logged and shown with the same message.
        /// </summary>
        private async Task OnShowCpuStatsJsonDumpAsync()
        {
            try
            {
                var cpuStatsResponse = await this._device.GetCpuStatsResponseAsync();
                var serializedResponse = ConvertJsonToHtmlHelper.Process(JsonSerializerHelper.Serialize(cpuStatsResponse));

                var view = new CpuStatsJsonDumpView
                {
                    Owner = this._serviceProvider.GetRequiredService<MainWindow>(),
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                };

                var viewModel = new CpuStatsJsonDumpViewModel
                {
                    Content = serializedResponse
                };

                view.DataContext = viewModel;
                view.ShowDialog();
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_CpuStats_Error"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_CpuStats_Error"));
            }
        }

        /// <summary>
        /// A ResponseErrorException gets its own message, and any other failure falls to the
        /// general catch. The specific catch has to come before the general one. Success is
        /// confirmed with an information popup.
        /// </summary>
        private async Task OnSendBringupAsync()
        {
            try
            {
                await this._device.SendBringupCommandAsync();
                this._popupWindowProvider.ShowInformationAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_ResponseOk"), TranslationManager.Instance.Translate("FullTool_Admin_Bringup"));
            }
            catch (VR.Tool.Device.Exceptions.ResponseErrorException ex)
            {
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_ResponseNotOk"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_ResponseNotOk"));
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_UnexpectedError"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_UnexpectedError"));
            }
        }

        /// <summary>
        /// The EDID read is outside the try, so a failed read ends the handler before any dialog
        /// appears.
        /// </summary>
        private async Task OnExtractEdidFromHmdAsync()
        {
            var edidResponse = await this._device.GetEdidResponseAsync();

            // The default name is a timestamp followed by "_edid", in the Documents folder.
            var saveFileDialog = new SaveFileDialog()
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                FileName = DateTime.Now.ToString("yyyy_MMdd_HHmmss") + "_edid",
            };

            // Two files are written with suffixes appended to the chosen name, so the exact name
            // the user chose is never itself created. A failed write, or a missing panel, is shown.
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    await File.WriteAllBytesAsync(saveFileDialog.FileName + "_left_panel.bin", edidResponse.LeftPanel.GetByteData());
                    await File.WriteAllBytesAsync(saveFileDialog.FileName + "_right_panel.bin", edidResponse.RightPanel.GetByteData());
                }
                catch (Exception ex)
                {
                    this._logger.LogError(ex, "Cannot save EDID.");
                    this._popupWindowProvider.ShowErrorAndWaitForClose(ex.Message);
                }
            }
        }

        /// <summary>
        /// Lets the user pick one detected display and saves that display's raw EDID bytes to a
        /// single .bin file.
        /// </summary>
        private void OnExtractEdidFromDisplay()
        {
            // The first pair becomes the preselection; with no displays, FirstOrDefault gives
            // null.
            var displayEdidNames = this._displayDetector.GetDisplaysEdidNameBinaryDataPairs();
            (bool IsPositiveResult, EdidNameBinaryDataPair? SelectedItem) result = this._popupWindowProvider.ShowSelectionAndGetResult(
                TranslationManager.Instance.Translate("FullTool_Admin_Edid_SelectDisplay"),
                displayEdidNames.ToArray(),
                PopupButtonType.OkCancel,
                PopupButtonType.No,
                displayEdidNames.FirstOrDefault());

            if (result.IsPositiveResult == false)
            {
                return;
            }

            // A positive result is expected to carry a selection. The guard comes before the Name
            // and Data reads.
            Guard.IsNotNullInContext(result.SelectedItem);

            // The display name is normalized and its spaces become underscores, so "Main Panel"
            // becomes "Main_Panel" between the timestamp and "_edid.bin".
            var saveFileDialog = new SaveFileDialog()
            {
                Filter = "All Files (*.bin)|*.bin",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                FileName = DateTime.Now.ToString("yyyy_MMdd_HHmmss") + "_" + result.SelectedItem.Name.Normalize().Replace(" ", "_") + "_edid.bin",
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // A synchronous write, unlike the HMD path. Errors show the exception message
                    // as it is.
                    File.WriteAllBytes(saveFileDialog.FileName, result.SelectedItem.Data);
                }
                catch (Exception ex)
                {
                    this._logger.LogError(ex, "Cannot save EDID.");
                    this._popupWindowProvider.ShowErrorAndWaitForClose(ex.Message);
                }
            }
        }

        /// <summary>
        /// The link is one-way: power off forces HPD off, while power on leaves HPD where it is.
        /// </summary>
        private void IsAnxPowerOn_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsAnxPowerOn.Value == false)
            {
                this.IsAnxHpdOn.Value = false;
            }
        }

        /// <summary>
        /// Both ANX resets do nothing visible on success, and each logs and shows its own message
        /// on failure.
        /// </summary>
        private async Task OnAnxResetChipAsync()
        {
            try
            {
                await this._device.AnxResetChipAsync();
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_AnalogixSettings_ResetChip_Error"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_AnalogixSettings_ResetChip_Error"));
            }
        }

        private async Task OnAnxResetVideoAsync()
        {
            try
            {
                await this._device.AnxResetVideoAsync();
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_AnalogixSettings_ResetVideo_Error"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_AnalogixSettings_ResetVideo_Error"));
            }
        }

        /// <summary>
        /// The token source goes to the waiting popup along with the true flag, and its token goes
        /// to the dump creator, so a cancel from the popup can end creation. Every path closes the
        /// waiting popup before anything else is shown.
        /// </summary>
        private async Task OnCreateDiagosticDumpAsync()
        {
            var cancellationTokenSource = new CancellationTokenSource();
            this._popupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("FullTool_Admin_Diagnostic_CreatingDiagnosticDump"), true, cancellationTokenSource);
            try
            {
                var createdFilePath = await this._diagnosticDumpCreator.CreateAndGetSaveFilePathAsync(cancellationTokenSource.Token);
                await this._popupWindowProvider.CloseWaitingAsync();
                this._popupWindowProvider.ShowInformationAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_Diagnostic_DiagnosticDumpCreated", createdFilePath), TranslationManager.Instance.Translate("FullTool_Admin_Diagnostic_DiagnosticDumpCreatedCaption"));
                // Explorer opens the creator's documents folder, not the file path shown in the
                // message.
                Process.Start("explorer.exe", this._diagnosticDumpCreator.DocumentsFolder);
            }
            catch (OperationCanceledException)
            {
                // A cancellation only closes the waiting popup; nothing is logged or shown.
                await this._popupWindowProvider.CloseWaitingAsync();
            }
            catch (Exception ex)
            {
                await this._popupWindowProvider.CloseWaitingAsync();
                this._logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_Diagnostic_DiagnosticDumpCreationFailed"));
                this._popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_Diagnostic_DiagnosticDumpCreationFailed"));
            }
        }
    }
}
