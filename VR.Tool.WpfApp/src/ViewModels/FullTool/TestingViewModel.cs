/*
 * Drives a headset testing page. It runs sensor, step-sensor and display-quality checks through
 * modal popups, and runs two kinds of IPD motor loop on background tasks. The constructor builds
 * relay commands whose can-execute checks stop the standalone motor test and the performance test
 * from running at the same time. It also subscribes to device open and IPD events so the servo
 * readouts stay current. A performance test saves each device setting it overrides into a backup
 * field and starts camera executors, and its stop path restores those settings before stopping the
 * executors. The standalone motor test counts failures per side and writes a text report to the
 * Documents folder when any occurred.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Input;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Providers;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Executors;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Validators;
using VR.Tool.Device.Enums;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Localization;
using VR.Tool.WpfApp.Models;
using VR.Tool.WpfApp.PopupWindows;
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.Views.Menu.FullTool;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

[SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "<Pending>")]
public partial class TestingViewModel : ViewModelBase
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<TestingViewModel> _logger;
    private readonly IDevice _device;
    private readonly IContext _context;
    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly IPopupWindowProvider _popupWindowProvider;
    private readonly ITranslationProvider _translationProvider;
    private readonly IDisplayDetector _displayDetector;
    /// <summary>
    /// Wraps the device's LCD resolution parameter. TestDisplaysAsync uses it to put back the
    /// resolution that was active before the display wizard ran.
    /// </summary>
    private readonly IResettingDeviceParameterWithSupportedValueViewModel<string> _lcdResolution;
    /// <summary>
    /// Validators checked both by the run count and delay setters and by the can-execute of the
    /// step commands, so the step buttons disable before a setter would throw.
    /// </summary>
    private readonly IValidator<int> _motorTestRunCountValidator;
    private readonly IValidator<int> _motorTestDelayValidator;
    /// <summary>
    /// Servo readouts. They are filled when the device opens, and on IPD change events for left and
    /// right. They are null while the device is closed or after a failed read.
    /// </summary>
    private uint? _servoIpdLeft;
    private uint? _servoIpdRight;
    private uint? _servoIpdMaximum;
    private uint? _servoIpdMinimum;

    private int _leftMotorValue = 4200;

    private int _rightMotorValue = 4200;
    private bool _isMotorTestRunning;
    /// <summary>
    /// Starts as an already completed task so StopMotorTestAsync can await it even if no run was
    /// ever started.
    /// </summary>
    private Task _motorTestTask = Task.CompletedTask;
    /// <summary>
    /// Replaced with a fresh source on each run. Cancelling it stops the current standalone run
    /// only.
    /// </summary>
    private CancellationTokenSource _motorTestTaskCancellationTokenSource = new();
    /// <summary>
    /// Field defaults are stored directly and do not pass the validator that the MotorTestRunCount
    /// and MotorTestDelay setters apply.
    /// </summary>
    private int _motorTestRunCount = 200;
    private int _remainingMotorTestRuns;
    /// <summary>
    /// Delay between motor steps in seconds. Both motor loops multiply it by 1000 to get
    /// milliseconds, so the default of 1 waits 1000 ms per step.
    /// </summary>
    private int _motorTestDelay = 1;
    private int _leftMotorErrors;
    private int _rightMotorErrors;
    private bool _isPerformanceTestRunning = false;
    /// <summary>
    /// Set to true only when AllPerformanceTestsSelected is assigned null. Assigning true or false
    /// clears it.
    /// </summary>
    private bool _allPerformanceTestsSelectedIsThreeState = false;
    private bool _isIrBrightnessTestEnabled;
    private bool _isLedLogoTestEnabled;
    private bool _isLcdBrightnessTestEnabled;
    private bool _isImuTestEnabled;
    private bool _isIpdMotorsTestEnabled;
    private bool _isIpdCamsTestEnabled;
    private bool _isArCamsTestEnabled;
    private bool _isLeapCamsTestEnabled;

    /// <summary>
    /// Pre-test values saved by StartPerformanceTest or the performance motor task. A null backup
    /// means RestoreAsync has nothing to put back for that setting.
    /// </summary>
    private IrBrightness? _backupIrBrightness;
    private (Color Color, bool IsEnabled)? _backupLedLogo;
    private int? _backupLcdBrightness;
    private bool? _backupIsImuEnabled;
    /// <summary>
    /// Completed task until a performance test with IPD motors enabled starts a run. RestoreAsync
    /// awaits it, so it must never be left null.
    /// </summary>
    private Task _performanceTestMotorTestTask = Task.CompletedTask;
    private CancellationTokenSource _performanceTestMotorTestTaskCancellationTokenSource = new();
    private IpdResponse? _backupIpd;
    /// <summary>
    /// Camera tool executors started by a performance test. StopAndCleanupPerformanceTestsAsync
    /// stops each non-null one and clears it.
    /// </summary>
    private IOV580ToolExecutor? _leftExecutor;
    private IOV580ToolExecutor? _rightExecutor;
    private IElletorARCamPrototypeTesterExecutor? _arCamsExecutor;
    private IOV580ToolExecutor? _leapCamsExecutor;

    /// <summary>
    /// Builds the view model with no services. All dependencies and commands are set to null
    /// through null-forgiving, so only the plain property defaults hold real values.
    /// </summary>
    public TestingViewModel()
    {
        _serviceProvider = null!;
        _logger = null!;
        _device = null!;
        _context = null!;
        _dateTimeProvider = null!;
        _popupWindowProvider = null!;
        _translationProvider = null!;
        _displayDetector = null!;
        _lcdResolution = null!;
        _motorTestRunCountValidator = null!;
        _motorTestDelayValidator = null!;

        TestSensorsCommand = null!;
        TestStepSensorsCommand = null!;
        TestDisplaysCommand = null!;
        RunPerformanceTestCommand = null!;
        StopPerformanceTestCommand = null!;
        RunMotorTestCommand = null!;
        StopMotorTestCommand = null!;
        DisplayTestResolution = null!;
        SoundSettingsViewModel = null!;
        IncreaseDelayCommand = null!;
        DecreaseDelayCommand = null!;
        IncreaseRunCountCommand = null!;
        DecreaseRunCountCommand = null!;
    }

    public TestingViewModel(
        IServiceProvider serviceProvider,
        ILogger<TestingViewModel> logger,
        IDevice device,
        IContext context,
        IDateTimeProvider dateTimeProvider,
        IRegisters registers,
        IPopupWindowProvider popupWindowProvider,
        ITranslationProvider translationProvider,
        IDisplayDetector displayDetector,
        IDeviceParameterFactory parameterFactory,
        IResettingDeviceParameterFactory resettingDeviceParameterFactory,
        SoundSettingsViewModel soundSettingsViewModel
    )
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
        _device = device;
        _context = context;
        _dateTimeProvider = dateTimeProvider;
        _popupWindowProvider = popupWindowProvider;
        _translationProvider = translationProvider;
        _displayDetector = displayDetector;
        // The second argument is passed through to the factory as given. The resulting wrapper is
        // what TestDisplaysAsync later uses to restore the resolution.
        _lcdResolution = resettingDeviceParameterFactory.Create(_device.LcdResolution, false);

        SoundSettingsViewModel = soundSettingsViewModel;

        TestSensorsCommand = new RelayCommand(async x => await TestSensorAsync(), () => true);
        // The step-sensor test opens wait popups without its own error handling. This handler logs
        // any failure, closes an open wait popup and shows the unavailable message.
        TestStepSensorsCommand = new RelayCommand(async x =>
        {
            try
            {
                await TestStepSensorsAsync();
            }
            catch (Exception e)
            {
                _logger.LogError(e, string.Empty);
                await _popupWindowProvider.CloseWaitingAsync();
                _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FullTool_Testing_SensorTest_SensorTestNotAvailalbe"));
            }
        }, () => true);
        TestDisplaysCommand = new RelayCommand(async x => await TestDisplaysAsync(), () => true);
        // Run and stop commands are gated on both running flags, so a performance test and a
        // standalone motor test cannot be started together.
        RunPerformanceTestCommand = new RelayCommand(x => StartPerformanceTest(),
            () => !IsPerformanceTestRunning && !IsMotorTestRunning);
        StopPerformanceTestCommand = new RelayCommand(async x => await StopPerformanceTestAsync(),
            () => IsPerformanceTestRunning);
        RunMotorTestCommand = new RelayCommand(x => RunMotorTest(), () => !IsMotorTestRunning && !IsPerformanceTestRunning);
        StopMotorTestCommand = new RelayCommand(async x => await StopMotorTestAsync(), () => IsMotorTestRunning);

        // !!! ATTENTION !!!
        // This seems redundant, but is not.
        // We need the combobox to not update the item in the list, but the value it is bound to
        if (serviceProvider.GetHeadsetType() == HeadsetType.Oled)
        {
            DisplayTestResolutionValues.Add("2160x3840@75(6bit)");
            DisplayTestResolutionValues.Add("1440x2560@70");
        }
        else
        {
            DisplayTestResolutionValues.Add("2880x2880@90");
        }

        _motorTestRunCountValidator = new MotorTestRunCountValidator();
        _motorTestDelayValidator = new MotorTestDelayValidator();
        // Both branches above add at least one value, so First() always finds an item here.
        DisplayTestResolution = DisplayTestResolutionValues.First();

        // The open-state handler reads the IPD range and positions when the device opens and
        // clears them when it closes. The IPD handler only updates the left and right positions.
        _device.OpenedStateChanged += Device_OpenedStateChangedAsync;
        _device.IpdChanged += Device_IpdChanged;

        // Each step command checks the value one step away before enabling. When MotorTestDelay +
        // 1 would fail the validator, Increase is disabled and the setter's ValidateAndThrow is
        // never reached through the button.
        IncreaseDelayCommand = new RelayCommand(x => MotorTestDelay++,
            () => _motorTestDelayValidator.Validate(MotorTestDelay + 1).IsValid);
        DecreaseDelayCommand = new RelayCommand(x => MotorTestDelay--,
            () => _motorTestDelayValidator.Validate(MotorTestDelay - 1).IsValid);
        IncreaseRunCountCommand = new RelayCommand(x => MotorTestRunCount++,
            () => _motorTestRunCountValidator.Validate(MotorTestRunCount + 1).IsValid);
        DecreaseRunCountCommand = new RelayCommand(x => MotorTestRunCount--,
            () => _motorTestRunCountValidator.Validate(MotorTestRunCount - 1).IsValid);
    }

    public ObservableCollection<string> DisplayTestResolutionValues { get; } = new();

    public ICommand TestSensorsCommand { get; }
    public ICommand TestStepSensorsCommand { get; }
    public DisplayTestState DisplayTestState { get; set; }
    public string DisplayTestResolution { get; set; }
    public ICommand TestDisplaysCommand { get; set; }

    public bool IsPerformanceTestRunning
    {
        get => _isPerformanceTestRunning;
        // Also raises IsPerformanceTestNotRunning, which is computed from the same field and has
        // no setter of its own.
        set => SetProperty(ref _isPerformanceTestRunning, value, nameof(IsPerformanceTestRunning), [nameof(IsPerformanceTestNotRunning)]);
    }

    public bool IsPerformanceTestNotRunning => !_isPerformanceTestRunning;

    public bool AllPerformanceTestsSelectedIsThreeState
    {
        get => _allPerformanceTestsSelectedIsThreeState;
        set => SetProperty(ref _allPerformanceTestsSelectedIsThreeState, value, nameof(AllPerformanceTestsSelectedIsThreeState));
    }

    /// <summary>
    /// Tri-state summary of the eight test flags. It returns true when all are on and false when
    /// all are off. With, for example, three of eight enabled, it returns null.
    /// </summary>
    public bool? AllPerformanceTestsSelected
    {
        get
        {
            bool[] testEntries = { IsIrBrightnessTestEnabled, IsLedLogoTestEnabled, IsLcdBrightnessTestEnabled, IsImuTestEnabled, IsIpdMotorsTestEnabled, IsIpdCamsTestEnabled, IsArCamsTestEnabled, IsLeapCamsTestEnabled };
            if (testEntries.All(c => c))
            {
                return true;
            }
            else if (testEntries.All(c => !c))
            {
                return false;
            }

            return null;
        }
        set
        {
            // Assigning null changes no item and only marks the box as three-state. Assigning true
            // or false sets every item through EnablePerformanceTestItems.
            AllPerformanceTestsSelectedIsThreeState = !value.HasValue;
            if (value.HasValue)
            {
                EnablePerformanceTestItems(value.Value);
            }

            OnPropertyChanged(nameof(AllPerformanceTestsSelected));
        }
    }

    public bool IsIrBrightnessTestEnabled
    {
        get => _isIrBrightnessTestEnabled;
        set
        {
            // Every test flag setter lists AllPerformanceTestsSelected as a dependent property, so
            // the summary checkbox refreshes whenever a single item changes.
            SetProperty(ref _isIrBrightnessTestEnabled, value, nameof(IsIrBrightnessTestEnabled), [nameof(AllPerformanceTestsSelected)]);
        }
    }

    public bool IsLedLogoTestEnabled
    {
        get => _isLedLogoTestEnabled;
        set
        {
            SetProperty(ref _isLedLogoTestEnabled, value, nameof(IsLedLogoTestEnabled), [nameof(AllPerformanceTestsSelected)]);
        }
    }

    public bool IsLcdBrightnessTestEnabled
    {
        get => _isLcdBrightnessTestEnabled;
        set
        {
            SetProperty(ref _isLcdBrightnessTestEnabled, value, nameof(IsLcdBrightnessTestEnabled), [nameof(AllPerformanceTestsSelected)]);
        }
    }

    public bool IsImuTestEnabled
    {
        get => _isImuTestEnabled;
        set
        {
            SetProperty(ref _isImuTestEnabled, value, nameof(IsImuTestEnabled), [nameof(AllPerformanceTestsSelected)]);
        }
    }

    public bool IsIpdMotorsTestEnabled
    {
        get => _isIpdMotorsTestEnabled;
        set
        {
            SetProperty(ref _isIpdMotorsTestEnabled, value, nameof(IsIpdMotorsTestEnabled), [nameof(AllPerformanceTestsSelected)]);
        }
    }

    public bool IsIpdCamsTestEnabled
    {
        get => _isIpdCamsTestEnabled;
        set
        {
            SetProperty(ref _isIpdCamsTestEnabled, value, nameof(IsIpdCamsTestEnabled), [nameof(AllPerformanceTestsSelected)]);
        }
    }

    public bool IsArCamsTestEnabled
    {
        get => _isArCamsTestEnabled;
        set
        {
            SetProperty(ref _isArCamsTestEnabled, value, nameof(IsArCamsTestEnabled), [nameof(AllPerformanceTestsSelected)]);
        }
    }

    public bool IsLeapCamsTestEnabled
    {
        get => _isLeapCamsTestEnabled;
        set
        {
            SetProperty(ref _isLeapCamsTestEnabled, value, nameof(IsLeapCamsTestEnabled), [nameof(AllPerformanceTestsSelected)]);
        }
    }

    public ICommand RunPerformanceTestCommand { get; set; }
    public ICommand StopPerformanceTestCommand { get; set; }
    public MotorTestType[] MotorTestTypeValues => Enum.GetValues<MotorTestType>();
    public MotorTestType MotorTestType { get; set; } = MotorTestType.Random;
    public MotorTestMode[] MotorTestModeValues => Enum.GetValues<MotorTestMode>();
    public MotorTestMode MotorTestMode { get; set; } = MotorTestMode.Both;

    public int MotorTestRunCount
    {
        get => _motorTestRunCount;
        set
        {
            // ValidateAndThrow raises FluentValidation's ValidationException for a rejected value,
            // and the field keeps its old value.
            _motorTestRunCountValidator.ValidateAndThrow(value);
            SetProperty(ref _motorTestRunCount, value);
        }
    }

    public int MotorTestDelay
    {
        get => _motorTestDelay;
        set
        {
            // Same rule as MotorTestRunCount: a rejected delay throws before SetProperty runs.
            _motorTestDelayValidator.ValidateAndThrow(value);
            SetProperty(ref _motorTestDelay, value);
        }
    }

    public uint? ServoIpdMaximum
    {
        get => _servoIpdMaximum;
        set => SetProperty(ref _servoIpdMaximum, value);
    }

    public uint? ServoIpdMinimum
    {
        get => _servoIpdMinimum;
        set => SetProperty(ref _servoIpdMinimum, value);
    }

    public uint? ServoIpdLeft
    {
        get => _servoIpdLeft;
        set => SetProperty(ref _servoIpdLeft, value);
    }

    public uint? ServoIpdRight
    {
        get => _servoIpdRight;
        set => SetProperty(ref _servoIpdRight, value);
    }
    public int LeftMotorErrors
    {
        get => _leftMotorErrors;
        set => SetProperty(ref _leftMotorErrors, value);
    }

    public int RightMotorErrors
    {
        get => _rightMotorErrors;
        set => SetProperty(ref _rightMotorErrors, value);
    }

    public int RemainingMotorTestRuns
    {
        get => _remainingMotorTestRuns;
        set => SetProperty(ref _remainingMotorTestRuns, value);
    }

    public bool IsMotorTestRunning
    {
        get => _isMotorTestRunning;
        set => SetProperty(ref _isMotorTestRunning, value);
    }

    public ICommand RunMotorTestCommand { get; }
    public ICommand StopMotorTestCommand { get; }
    public ICommand IncreaseRunCountCommand { get; }
    public ICommand DecreaseRunCountCommand { get; }
    public ICommand IncreaseDelayCommand { get; }
    public ICommand DecreaseDelayCommand { get; }

    public SoundSettingsViewModel SoundSettingsViewModel { get; }

    /// <summary>
    /// Each assignment goes through its property setter, so AllPerformanceTestsSelected is raised
    /// once per item, eight times in total.
    /// </summary>
    private void EnablePerformanceTestItems(bool enable)
    {
        IsIrBrightnessTestEnabled = enable;
        IsLedLogoTestEnabled = enable;
        IsLcdBrightnessTestEnabled = enable;
        IsImuTestEnabled = enable;
        IsIpdCamsTestEnabled = enable;
        IsIpdMotorsTestEnabled = enable;
        IsArCamsTestEnabled = enable;
        IsLeapCamsTestEnabled = enable;
    }

    private async Task TestSensorAsync()
    {
        try
        {
            // ShowWaitingAsync receives the running device task and the wait text, and its awaited
            // result is the sensor test response. A failure, including one from the device call,
            // lands in the catch below.
            var result = await _popupWindowProvider.ShowWaitingAsync(_device.TestSensorAsync(), _translationProvider.GetTranslation(@"FullTool_Testing_SensorTest_TestInProgress"));

            var viewModel = new SensorTestResponseViewModel(result);

            var window = new PopupWindows.PopupWindow()
            {
                SizeToContent = SizeToContent.WidthAndHeight,
                Owner = Application.Current.MainWindow,
                DataContext = viewModel
            };

            // The confirm command is set only after the window exists because the lambda captures
            // it. Setting DialogResult on a window opened with ShowDialog closes it.
            viewModel.ConfirmDialogCommand = new RelayCommand(_ => window.DialogResult = true);

            window.ShowDialog();
        }
        catch (Exception e)
        {
            _logger.LogError(e, string.Empty);
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FullTool_Testing_SensorTest_SensorTestNotAvailalbe"));
        }
    }

    /// <summary>
    /// Runs three steps in order, and each step starts with an OK/Cancel prompt that returns early
    /// on Cancel. Only a dialog result of false stops the sequence. A null result from ShowDialog
    /// lets the next step run.
    /// </summary>
    private async Task TestStepSensorsAsync()
    {
        // Step 1
        if (!_popupWindowProvider.ShowDecisionAndGetResult(Resources.FullTool_Testing_StepSensorTest_Step1_Text, PopupButtonType.Ok, PopupButtonType.Cancel))
        {
            return;
        }

        _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FullTool_Testing_StepSensorTest_TestInProgress"));
        // The wait popup is shown and closed around each device call; an exception here is caught
        // by the command handler, which closes it.
        var result = await _device.TestSensorAsync();
        await _popupWindowProvider.CloseWaitingAsync();
        var viewModel = new TestSensorStep12ResultViewModel(result);
        viewModel.TestName = _translationProvider.GetTranslation("FullTool_Testing_StepSensorTest_Step1_Caption");

        var window = new PopupWindows.PopupWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight,
            Owner = Application.Current.MainWindow,
            DataContext = viewModel
        };

        var dialogResult = window.ShowDialog();

        if (dialogResult == false)
        {
            return;
        }

        // Step 2
        if (!_popupWindowProvider.ShowDecisionAndGetResult(Resources.FullTool_Testing_StepSensorTest_Step2_Text, PopupButtonType.Ok, PopupButtonType.Cancel))
        {
            return;
        }

        _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FullTool_Testing_StepSensorTest_TestInProgress"));
        // The device call starts before the user is told to turn the headset vertical. Its result
        // is awaited only after that information popup is closed.
        var task = _device.TestSensorAsync();
        // Test still fails from time to time when we communicate too fast. To avoid it, we just wait the same amount of time as the user would need
        await Task.Delay(TimeSpan.FromSeconds(3));
        await _popupWindowProvider.CloseWaitingAsync();

        // The wait popup is closed before this and reopened afterwards, because this information
        // popup waits for the user to close it.
        _popupWindowProvider.ShowInformationAndWaitForClose(Resources.FullTool_Testing_StepSensorTest_Step2_VerticalPosition,
            Resources.FullTool_Testing_StepSensorTest_Step2_Caption);

        _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FullTool_Testing_StepSensorTest_TestInProgress"));
        // Reuses the step-one variables, so step two's result window replaces step one's view
        // model.
        result = await task;
        await _popupWindowProvider.CloseWaitingAsync();
        viewModel = new TestSensorStep12ResultViewModel(result);
        viewModel.TestName = _translationProvider.GetTranslation("FullTool_Testing_StepSensorTest_Step2_Caption");

        window = new PopupWindows.PopupWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight,
            Owner = Application.Current.MainWindow,
            DataContext = viewModel
        };

        dialogResult = window.ShowDialog();

        if (dialogResult == false)
        {
            return;
        }

        // Step 3
        if (!_popupWindowProvider.ShowDecisionAndGetResult(Resources.FullTool_Testing_StepSensorTest_Step3_Text, PopupButtonType.Ok, PopupButtonType.Cancel))
        {
            return;
        }

        _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FullTool_Testing_StepSensorTest_TestInProgress"));
        // Step three reads temperature rather than sensors and uses its own result view model
        // type.
        var temperatureResult = await _device.TestTemperatureAsync();
        await _popupWindowProvider.CloseWaitingAsync();
        var temperatureViewModel = new TestTemperatureResultViewModel(temperatureResult);
        temperatureViewModel.TestName = _translationProvider.GetTranslation("FullTool_Testing_StepSensorTest_Step3_Caption");

        window = new PopupWindows.PopupWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight,
            Owner = Application.Current.MainWindow,
            DataContext = temperatureViewModel
        };

        dialogResult = window.ShowDialog();

        if (dialogResult == false)
        {
            return;
        }
    }

    private async Task TestDisplaysAsync()
    {
        try
        {
            // Read before anything changes so the resolution can be restored after the wizard
            // closes.
            var originalResolution = _device.LcdResolution.Value;
            _displayDetector.ToggleDisplayDirectMode(false);

            // The testing window comes from the service container. Its own view model is also
            // shown in a separate non-modal popup, so both windows bind to the same wizard state.
            var testingWindow = _serviceProvider.GetRequiredService<DisplayQualityTestingWindow>();
            var wizardViewModel = testingWindow.ViewModel;
            var wizardWindow = new PopupWindows.PopupWindow()
            {
                SizeToContent = SizeToContent.WidthAndHeight,
                Owner = Application.Current.MainWindow,
                DataContext = wizardViewModel
            };

            // Tests the selected resolution and every later entry in the list. With the two OLED
            // values and the second one selected, the index is 1 and only that value is tested. An
            // unlisted value gives -1, and Skip with a negative count keeps all entries.
            var index = DisplayTestResolutionValues.IndexOf(DisplayTestResolution);
            wizardViewModel.InitializeResolutionsToTest(DisplayTestResolutionValues.Skip(index));
            await wizardViewModel.InitializeForFirstResolutionAsync();

            // The wizard popup is shown non-modally first. The testing window then blocks until
            // closed, and after that the wizard popup is closed.
            wizardWindow.Show();
            testingWindow.DataContext = wizardViewModel;
            testingWindow.ShowDialog();
            wizardWindow.Close();

            await _lcdResolution.SetValueAsync(originalResolution);
        }
        catch (Exception e)
        {
            _logger.LogError(e, Resources.DisplayQualityTestWizard_Error);
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation(@"DisplayQualityTestWizard_Error"));
        }
    }

    /// <summary>
    /// Sets the running flag first so the run commands disable. For each enabled test it saves the
    /// current device value before forcing it, so RestoreAsync can undo exactly the changes made
    /// here.
    /// </summary>
    private void StartPerformanceTest()
    {
        IsPerformanceTestRunning = true;
        if (IsIrBrightnessTestEnabled)
        {
            _backupIrBrightness = _device.IrBrightnessLeftRight.Value;
            // Forces both IR channels to 100. The previous pair is already held in
            // _backupIrBrightness.
            _device.IrBrightnessLeftRight.Value = new IrBrightness(100, 100);
        }

        if (IsLedLogoTestEnabled)
        {
            _backupLedLogo = (_device.LedLogoColor.Value, _device.IsLedLogoEnabled.Value);
            // Enables the logo before setting its colour to full white. Both the old colour and
            // the old enabled state are saved as one tuple.
            _device.IsLedLogoEnabled.Value = true;
            _device.LedLogoColor.Value = Color.FromArgb(255, 255, 255);
        }

        if (IsLcdBrightnessTestEnabled)
        {
            _backupLcdBrightness = _device.LcdBrightness.Value;
            _device.LcdBrightness.Value = 100;
        }

        if (IsImuTestEnabled)
        {
            _backupIsImuEnabled = _device.IsImuEnabled.Value;
            _device.IsImuEnabled.Value = true;
        }

        if (IsIpdMotorsTestEnabled)
        {
            // The IPD motor run saves its own IPD backup inside the background task rather than
            // here.
            StartPerformanceTestMotorTest();
        }

        if (IsIpdCamsTestEnabled)
        {
            // Two separate executors are created, one for device 0 and one for device 1. They use
            // the same settings apart from the device index.
            _leftExecutor = _serviceProvider.GetOV580ToolExecutor();
            _leftExecutor.OpenStream = true;
            _leftExecutor.DeviceType = VR.Tool.Core.Executors.Enums.DeviceType.Hmd;
            _leftExecutor.Device = 0;
            _leftExecutor.TimingMode = "min";
            _leftExecutor.HideConsole = true;
            _leftExecutor.Start();
            _rightExecutor = _serviceProvider.GetOV580ToolExecutor();
            _rightExecutor.OpenStream = true;
            _rightExecutor.DeviceType = VR.Tool.Core.Executors.Enums.DeviceType.Hmd;
            _rightExecutor.Device = 1;
            _rightExecutor.TimingMode = "min";
            _rightExecutor.HideConsole = true;
            _rightExecutor.Start();
        }

        if (IsArCamsTestEnabled)
        {
            _arCamsExecutor = _serviceProvider.GetElletorARCamPrototypeTesterExecutor();
            _arCamsExecutor.OpenStreams = true;
            _arCamsExecutor.MasterDevice = 0;
            _arCamsExecutor.SlaveDevice = 0;
            _arCamsExecutor.TimingMode = "min";
            _arCamsExecutor.HideConsole = true;
            _arCamsExecutor.Start();
        }

        if (IsLeapCamsTestEnabled)
        {
            // Unlike the IPD camera executors, this one sets explicit vendor and product IDs and a
            // different timing mode instead of a device type.
            _leapCamsExecutor = _serviceProvider.GetOV580ToolExecutor();
            _leapCamsExecutor.OpenStream = true;
            _leapCamsExecutor.Vid = 0x0b68;
            _leapCamsExecutor.Pid = 0x04b2;
            _leapCamsExecutor.Device = 0;
            _leapCamsExecutor.TimingMode = "4";
            _leapCamsExecutor.HideConsole = true;
            _leapCamsExecutor.Start();
        }
    }

    private async Task StopPerformanceTestAsync()
    {
        await StopAndCleanupPerformanceTestsAsync();
    }

    /// <summary>
    /// Restores the device settings first, which also stops the performance motor run, then stops
    /// each camera executor. The running flag is cleared last, so the run commands stay disabled
    /// until cleanup has finished.
    /// </summary>
    private async Task StopAndCleanupPerformanceTestsAsync()
    {
        await RestoreAsync();

        _leftExecutor?.Stop();
        _leftExecutor = null;
        _rightExecutor?.Stop();
        _rightExecutor = null;
        _arCamsExecutor?.Stop();
        _arCamsExecutor = null;
        _leapCamsExecutor?.Stop();
        _leapCamsExecutor = null;
        IsPerformanceTestRunning = false;
    }

    /// <summary>
    /// Stops the performance test's motor run and puts back each setting the performance test saved,
    /// then forgets it, so a call with nothing saved changes nothing.
    /// </summary>
    private async Task RestoreAsync()
    {
        // Cancelling and then awaiting ensures the loop has stopped moving the motors and has
        // stored _backupIpd before the IPD is restored. When no run was started, the task is
        // already complete and this returns at once.
        _performanceTestMotorTestTaskCancellationTokenSource.Cancel();
        await _performanceTestMotorTestTask;

        if (_backupIpd != null)
        {
            // Restores both motors to the panel positions recorded when the performance motor run
            // began.
            _device.SetIpdValues(_backupIpd.LeftPanel.Ipd, _backupIpd.RightPanel.Ipd);
            _backupIpd = null;
        }

        if (_backupIrBrightness != null)
        {
            _device.IrBrightnessLeftRight.Value = _backupIrBrightness;
            _backupIrBrightness = null;
        }

        // The property pattern unwraps the nullable tuple, and the backup is cleared so a second
        // restore does nothing.
        if (_backupLedLogo is { } ledLogo)
        {
            _device.LedLogoColor.Value = ledLogo.Color;
            _device.IsLedLogoEnabled.Value = ledLogo.IsEnabled;
            _backupLedLogo = null;
        }

        if (_backupLcdBrightness is { } lcdBrightness)
        {
            _device.LcdBrightness.Value = lcdBrightness;
            _backupLcdBrightness = null;
        }

        if (_backupIsImuEnabled is { } isImuEnabled)
        {
            _device.IsImuEnabled.Value = isImuEnabled;
            _backupIsImuEnabled = null;
        }
    }

    /// <summary>
    /// Uses fixed settings instead of the user's choices: 100000 steps of MinMax on both motors,
    /// with only the delay taken from MotorTestDelay. It usually ends through cancellation from
    /// RestoreAsync.
    /// </summary>
    private void StartPerformanceTestMotorTest()
    {
        var delay = MotorTestDelay * 1000;
        var runCount = 100000;
        var testMode = MotorTestMode.Both;
        var testType = MotorTestType.MinMax;
        _performanceTestMotorTestTaskCancellationTokenSource = new();

        _performanceTestMotorTestTask = Task.Run(async () =>
        {
            // Reads the current IPD before moving anything. This response is both the value
            // RestoreAsync puts back and the source of the min and max bounds.
            _backupIpd = await _device.GetIpdResponseAsync();
            // Starting from Min makes the first MinMax step go to Max. The values then alternate
            // Min, Max, Min, and so on.
            var nextValue = _backupIpd.Min;

            try
            {
                for (var i = 0; i < runCount; i++)
                {
                    nextValue = GetNextMotorTestValue(nextValue, testType, _backupIpd.Min, _backupIpd.Max);
                    var leftMotorValue = nextValue;
                    var rightMotorValue = nextValue;

                    var stepResult = await _device.TestIpdAsync(leftMotorValue, rightMotorValue, _performanceTestMotorTestTaskCancellationTokenSource.Token);
                    // The delay takes the token, so cancellation also interrupts the wait between
                    // steps and not only a device call.
                    await Task.Delay(delay, _performanceTestMotorTestTaskCancellationTokenSource.Token);
                }
            }
            catch (Exception ex) when (ex is TaskCanceledException or OperationCanceledException)
            {
                _logger.LogDebug(ex, "Motor test canceled.");
            }
        });
    }

    /// <summary>
    /// Takes a snapshot of the user's run count, mode, type and delay when the run starts, so later
    /// edits do not affect a run already in progress. It resets the error and remaining counters
    /// before starting the background task.
    /// </summary>
    private void RunMotorTest()
    {
        IsMotorTestRunning = true;

        var delay = MotorTestDelay * 1000;
        var runCount = MotorTestRunCount;
        var testMode = MotorTestMode;
        var testType = MotorTestType;
        LeftMotorErrors = 0;
        RightMotorErrors = 0;
        RemainingMotorTestRuns = runCount;
        _motorTestTaskCancellationTokenSource = new();


        _motorTestTask = Task.Run(async () =>
        {
            var errors = new List<IpdMotorTestError>();

            try
            {

                // Stops any performance motor run still active and puts back any saved settings
                // before this test starts moving the motors.
                await RestoreAsync();

                var backupIpd = await _device.GetIpdResponseAsync();
                // Starting value for MinMax alternation. If 1200 is not the device minimum, the
                // first step goes to Min. If it equals Min, the first step goes to Max.
                uint nextValue = 1200;

                for (var i = 0; i < runCount; i++)
                {
                    nextValue = GetNextMotorTestRunValue(nextValue, testType, backupIpd.Min, backupIpd.Max);

                    uint leftMotorValue, rightMotorValue;

                    // Both supported types drive the two motors to the same value. Any other type
                    // throws InvalidOperationException, which is not a cancellation, so it faults
                    // the task.
                    switch (testType)
                    {
                        case MotorTestType.Random:
                            {
                                leftMotorValue = nextValue;
                                rightMotorValue = nextValue;
                            }

                            break;
                        case MotorTestType.MinMax:
                            {
                                leftMotorValue = nextValue;
                                rightMotorValue = nextValue;
                            }

                            break;
                        default:
                            throw new InvalidOperationException();
                    }

                    var stepResult = await _device.TestIpdAsync(leftMotorValue, rightMotorValue, _motorTestTaskCancellationTokenSource.Token);

                    // A side's failure is counted only when the chosen mode includes that side's
                    // flag. A failing motor outside the mode is ignored.
                    if (testMode.HasFlag(MotorTestMode.Left) && !stepResult.Left)
                    {
                        LeftMotorErrors++;
                        errors.Add(new IpdMotorTestError(_dateTimeProvider.LocalNow, MotorTestMode.Left, stepResult.LeftDetails.ErrCode, stepResult.LeftDetails.ErrStr));
                    }

                    if (testMode.HasFlag(MotorTestMode.Right) && !stepResult.Right)
                    {
                        RightMotorErrors++;
                        errors.Add(new IpdMotorTestError(_dateTimeProvider.LocalNow, MotorTestMode.Right, stepResult.RightDetails.ErrCode, stepResult.RightDetails.ErrStr));
                    }

                    // Decremented once per completed step. After cancellation it shows how many
                    // steps were not run.
                    RemainingMotorTestRuns--;
                }
            }
            catch (Exception ex) when (ex is TaskCanceledException or OperationCanceledException)
            {
                _logger.LogDebug(ex, "Motor test canceled.");
            }
            finally
            {
                // Clears the flag whether the loop finishes, is cancelled or throws. The report
                // below is written only when the loop finished or was cancelled, after the flag
                // has already cleared.
                IsMotorTestRunning = false;
            }

            if (errors.Any())
            {
                await WriteMotorTestReportToFileAsync(errors);
            }
        });
    }

    private async Task WriteMotorTestReportToFileAsync(List<IpdMotorTestError> errors)
    {
        // The file name is a yyyy_MMdd_HHmmss timestamp followed by IPDTest_device, the device
        // serial number and .txt, and it is placed in the user's Documents folder.
        var documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        var now = _dateTimeProvider.LocalNow.ToString("yyyy_MMdd_HHmmss");

        var path = Path.Combine(documents, now + "IPDTest_device" + _device.SerialNumber.Value + ".txt");
        using var stream = File.OpenWrite(path);
        using var writer = new StreamWriter(stream);

        // Writes one line per error in the order the errors were recorded, followed by a summary
        // for each side.
        foreach (var error in errors)
        {
            await writer.WriteLineAsync($"{error.Time}: {getFormattedStepName(error)} eye: {error.Message}");
        }

        await writer.WriteLineAsync("LEFT SUMMARY");
        var leftErrorTypes = errors.Where(e => e.MotorTestMode == MotorTestMode.Left).GroupBy(e => e.Code);

        if (!leftErrorTypes.Any())
        {
            await writer.WriteLineAsync("No errors detected");
        }

        foreach (var errorType in leftErrorTypes)
        {
            await writer.WriteLineAsync($"{errorType.Key}: {errorType.Count()}x");
        }

        await writer.WriteLineAsync("RIGHT SUMMARY");
        var rightErrorTypes = errors.Where(e => e.MotorTestMode == MotorTestMode.Right).GroupBy(e => e.Code);

        if (!rightErrorTypes.Any())
        {
            await writer.WriteLineAsync("No errors detected");
        }

        foreach (var errorType in rightErrorTypes)
        {
            await writer.WriteLineAsync($"{errorType.Key}: {errorType.Count()}x");
        }
    }

    private async Task StopMotorTestAsync()
    {
        // Cancels the token used by both the device call and the step loop. The loop catches that
        // cancellation itself, and the catch below handles a cancellation that escapes the task.
        _motorTestTaskCancellationTokenSource.Cancel();

        try
        {
            await _motorTestTask;
        }
        catch (Exception ex) when (ex is OperationCanceledException or TaskCanceledException)
        {
            _logger.LogDebug(ex, "Motor test task cancelled.");
        }

        // The task's finally block clears the same flag. Setting it here again makes sure the flag
        // is false once the stop command returns.
        IsMotorTestRunning = false;
    }

    private void Device_IpdChanged(object? sender, IpdChangedEventArgs e)
    {
        // Only positions are updated here. The min and max stay as they were read when the device
        // last opened.
        ServoIpdLeft = e.IpdData.LeftIpd;
        ServoIpdRight = e.IpdData.RightIpd;
    }

    /// <summary>
    /// Declared async void because it is an event handler. Every exception is caught here, since
    /// the event raiser cannot await this handler and an escaping exception would not reach it.
    /// </summary>
    private async void Device_OpenedStateChangedAsync(object? sender, DeviceStateEventArgs e)
    {
        try
        {
            if (_device.IsOpened)
            {
                // On open, all four readouts come from a single IPD response. On close or on a
                // failed read, all four are cleared together, so the view never shows a mix of old
                // and new values.
                var ipdResponse = await _device.GetIpdResponseAsync();
                ServoIpdMaximum = ipdResponse.Max;
                ServoIpdMinimum = ipdResponse.Min;
                ServoIpdLeft = ipdResponse.LeftPanel.Ipd;
                ServoIpdRight = ipdResponse.RightPanel.Ipd;
            }
            else
            {
                ServoIpdMaximum = null;
                ServoIpdMinimum = null;
                ServoIpdLeft = null;
                ServoIpdRight = null;
            }
        }
        catch (Exception ex)
        {
            ServoIpdMaximum = null;
            ServoIpdMinimum = null;
            ServoIpdLeft = null;
            ServoIpdRight = null;
            _logger.LogError(ex, TranslationManager.Instance.Translate(@"FullTool_Admin_GetIpdError"));
            _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate(@"FullTool_Admin_GetIpdError"));
        }
    }

    /// <summary>
    /// Used by the performance motor run. Random returns a value in [min, max), because the upper
    /// bound of NextInt64 is exclusive: with min 1000 and max 2000 it yields 1000 to 1999, never
    /// 2000. MinMax returns max only when the current value equals min and returns min otherwise.
    /// </summary>
    internal static uint GetNextMotorTestValue(uint currentValue, MotorTestType mode, uint min, uint max)
    {
        var random = new Random();
        switch (mode)
        {
            case MotorTestType.Random:
                {
                    return (uint)random.NextInt64(min, max);
                }

            case MotorTestType.MinMax:
                {
                    return currentValue == min ? max : min;
                }

            default:
                {
                    throw new InvalidOperationException();
                }
        }
    }

    /// <summary>
    /// Used by the standalone motor test, with the same rules as GetNextMotorTestValue. For
    /// example, with a current value of 1200 and a min of 1000, MinMax returns 1000, and the next
    /// call returns max.
    /// </summary>
    internal static uint GetNextMotorTestRunValue(uint currentValue, MotorTestType mode, uint min, uint max)
    {
        var random = new Random();
        switch (mode)
        {
            case MotorTestType.Random:
                {
                    return (uint)random.NextInt64(min, max);
                }

            case MotorTestType.MinMax:
                {
                    return currentValue == min ? max : min;
                }

            default:
                {
                    throw new InvalidOperationException();
                }
        }
    }

    /// <summary>
    /// Gives the side word used in each report line. The errors built by RunMotorTest carry only
    /// Left or Right, and any other mode throws InvalidOperationException.
    /// </summary>
    internal static string getFormattedStepName(IpdMotorTestError error)
    {
        switch (error.MotorTestMode)
        {
            case MotorTestMode.Left:
                return "left";
            case MotorTestMode.Right:
                return "right";
            default:
                throw new InvalidOperationException();
        }
    }
}
