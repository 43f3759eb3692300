/*
 * Keeps the state of a simulated VR headset in memory. Request-handling methods update private
 * state objects, and the Get methods build responses from that state or from fixed and random
 * values made with Bogus. The constructor starts two background loops: one raises IMU samples
 * every 100 ms, the other raises random debug log lines at random intervals. IPD changes run as a
 * third, replaceable task that steps values one unit at a time. Resolution, audio, serial number
 * and firmware completion cycle the device through RemoveWithDelayAsync and AddDeviceDelayedAsync,
 * which raise Closed, RemoveFromSystem and AddToSystem with configured delays.
 */
using AutoBogus;
using Bogus;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Extensions;
using Selvelix.Common.Providers;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using SelmeVik;
using SelmeVik.DevCom;
using VR.Tool.Common;
using VR.Tool.Common.Models;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.Mocking.Helpers;
using VR.Tool.Device.Mocking.Models;
using VR.Tool.Device.Services.Firmware;
using VR.Tool.Device.Helpers;
using ImuData = SelmeVik.DevCom.ImuData;

namespace VR.Tool.Device.Mocking
{
    public class SimulatedHeadsetDevice : ISimulatedHeadsetDevice, ITerminator
    {
        /// <summary>
        /// Each event starts with an empty handler, so raising it never needs a null check, even
        /// with no subscribers.
        /// </summary>
        public event EventHandler Closed = (_, _) => { };

        public event EventHandler<SimulatedHeadsetDeviceEventArgs> RemoveFromSystem = (_, _) => { };

        public event EventHandler<SimulatedHeadsetDeviceEventArgs> AddToSystem = (_, _) => { };

        public event EventHandler<ImuChangedEventArgs> ImuChanged = (_, _) => { };

        public event EventHandler<IpdChangedEventArgs> IpdChanged = (_, _) => { };

        public event EventHandler<DebugMessageReceivedEventArgs> DebugMessageReceived = (_, _) => { };

        /// <summary>
        /// Runs InvokeImuProcessingAsync from construction on; TerminateAsync cancels it through
        /// the token source below and waits for it.
        /// </summary>
        private readonly Task _imuProcessingTask;

        private readonly CancellationTokenSource _imuProcessingCancellationTokenSource = new();

        /// <summary>
        /// Runs InvokeDebugMessagesProcessingAsync from construction on; the loop checks the token
        /// source below on each pass and in its delays.
        /// </summary>
        private readonly Task _debugMessagesProcessingTask;

        private readonly CancellationTokenSource _debugMessagesCancellationTokenSource = new();

        private readonly ILogger<SimulatedHeadsetDevice> _logger;

        private readonly IDateTimeProvider _dateTimeProvider;

        private readonly IFirmwareParserFactory _firmwareParserFactory;

        private readonly SimulatedHeadsetDeviceConfiguration _configuration;

        /// <summary>
        /// Replaced on every StartProcessingIpdSetting call, so each IPD animation can be cancelled
        /// without touching the next one; null until the first call.
        /// </summary>
        private CancellationTokenSource? _ipdProcessingCancellationTokenSource;

        private Task? _ipdProcessingTask;

        /// <summary>
        /// Changed only through the Resolution setter, which does not check the value against
        /// Resolutions.
        /// </summary>
        private string _resolution = "2560x1440@60";
        private uint _ipdMaxValue = 8000;
        private uint _ipdMinValue = 2000;
        /// <summary>
        /// Starting IPD in constructor order left, right, focus, left meters, right meters;
        /// replaced only when an IPD animation finishes.
        /// </summary>
        private IpdData _ipdData = new(4000, 5000, 100, 0.032f, 0.032f);
        /// <summary>
        /// Source of the minutes reported by GetStatsResponse; FactoryReset restarts it and
        /// TerminateAsync stops it.
        /// </summary>
        private Stopwatch _uptimeStopwatch = new();

        private Screensaver _screensaver = null!;
        private Imu _imu = null!;

        private int _ledBrightness = 50;
        private bool _isLedBrightnessSupported = true;

        /// <summary>
        /// Collects the Base64 payloads of firmware chunks in order until the last chunk arrives.
        /// </summary>
        private StringBuilder _fwBuffer = new();

        /// <summary>
        /// Ordered from most to least verbose; the debug Level indexes this array, and generated
        /// messages use that level and every later one.
        /// </summary>
        private string[] _debugSeverityLevels = { "TRACE", "DEBUG", "INFO", "WARN", "ERROR" };
        /// <summary>
        /// Holds one state per peripheral, matched by index against the six entries built in
        /// CreatePeripheralsResponse.
        /// </summary>
        private List<bool> _peripheralsState = new();

        /// <summary>
        /// Guards _debugResponse, which the debug message loop reads on a background thread while
        /// ProcessDebugRequest changes it.
        /// </summary>
        private object _debugResponseLock = new();

        private bool _audioDisabled;

        /// <summary>
        /// True from the first chunk of a firmware upgrade until its last chunk or a sequence
        /// error.
        /// </summary>
        private bool _upgradingFw;

        private List<CpuThread> _cpuThreads = new();

        private IrBrightness _irBrightness = null!;

        private LcdBrightness _lcdBrightness = null!;

        private LedLogo _ledLogo = null!;

        private AnxData _anxData = null!;

        private RandomSeries<double> _cpuTemperatures = null!;

        private RandomSeries<double> _imuTemperatures = null!;

        private RandomSeries<double> _fanSpeeds = null!;

        /// <summary>
        /// Counts LogPrint temperature requests since the last LogPrintReset; once it passes 120,
        /// LogPrint returns no log data.
        /// </summary>
        private int _tempLogCounter;

        private DebugResponse? _debugResponse;

        /// <summary>
        /// Reported as the firmware version; UpdateFirmwareVersion replaces it after an upgrade and
        /// RestoreFirmware sets it back to the default.
        /// </summary>
        private FirmwareVersionResponseData _firmwareVersionResponseData;

        /// <summary>
        /// Created once with random values, then advanced in place on each GetCpuStatsResponse
        /// call.
        /// </summary>
        private CpuStatsResponse _cpuStatsResponse;

        public SimulatedHeadsetDevice(
            ILogger<SimulatedHeadsetDevice> logger,
            IDateTimeProvider dateTimeProvider,
            IFirmwareParserFactory firmwareParserFactory,
            SimulatedHeadsetDeviceConfiguration configuration)
        {
            _logger = logger;
            _dateTimeProvider = dateTimeProvider;
            _configuration = configuration;
            _firmwareParserFactory = firmwareParserFactory;

            // Started before the remaining fields are set; the loop reads only the configuration
            // and the date provider, which are already assigned.
            _imuProcessingTask = Task.Run(InvokeImuProcessingAsync, _imuProcessingCancellationTokenSource.Token);
            _debugResponse = GetDefaultDebugResponse();
            // Started only after _debugResponse exists, because the loop dereferences it on its
            // first pass.
            _debugMessagesProcessingTask = Task.Run(InvokeDebugMessagesProcessingAsync, _debugMessagesCancellationTokenSource.Token);

            _screensaver = GetDefaultScreensaver();
            _imu = new Imu()
            {
                Enabled = true,
                MultiImuSupported = true,
                MultiImuRunning = true,
                BiasThresh = 0.1,
                DeadZone = 0.5
            };
            // Left 80, right 60, supported; later requests keep the supported flag.
            _irBrightness = new IrBrightness(80, 60, true);
            _lcdBrightness = new LcdBrightness()
            {
                Brightness = 80,
                IsTePwmSupported = true,
                IsTePwmAllowed = true,
                LeftDisplaySettings = new LcdBrightnessSettingsResponse()
                {
                    PulseLeadPct = 0.5,
                    PulseLengthPct = 0.08,
                    PulseLengthPctMax = 0.1,
                },
                RightDisplaySettings = new LcdBrightnessSettingsResponse()
                {
                    PulseLeadPct = 0.25,
                    PulseLengthPct = 0.04,
                    PulseLengthPctMax = 0.1,
                },
            };
            _ledLogo = new LedLogo()
            {
                Enabled = true,
                R = Color.Blue.R,
                G = Color.Blue.G,
                B = Color.Blue.B
            };
            _anxData = new AnxData()
            {
                IsHpdOn = true,
                IsPowerOn = true,
                Supported = true,
            };
            _uptimeStopwatch.Start();
            LedPatternResponse = new LedPatternResponse()
            {
                Enabled = true,
                Pattern = 5,
                PatternMax = 100,
                Supported = true
            };
            _firmwareVersionResponseData = GetDefaultFirmwareResponse();
            _cpuStatsResponse = GetDefaultCpuStatsResponse();

            // First adds the Ultraleap child when configured, then creates the temperature series,
            // then copies the default peripheral states. The last step relies on _peripheralsState
            // still being empty, so the defaults come through unchanged.
            InitializeFeatures(configuration);
            InitializeTemperatureRandomSeries();
            InitializePeripheralsState();
        }

        /// <summary>
        /// Formatted as eight uppercase hex digits, so the default 0x5F000001 becomes 5F000001.
        /// </summary>
        public string SerialNumber => _configuration.SerialNumber.ToString("X8");

        public string ProductId => _configuration.ProductId;

        /// <summary>
        /// Child device descriptors: one Ultraleap entry when the configuration enables it,
        /// otherwise empty.
        /// </summary>
        public List<DeviceDesc> Children { get; } = new();

        public bool AudioDisabled
        {
            get => _audioDisabled;
            // Any assignment, even of the same value, starts a full remove-and-re-add cycle
            // without waiting for it to finish.
            set
            {
                _audioDisabled = value;
                Reset();
            }
        }

        public bool HasUltraleap => _configuration.HasUltraleap;

        /// <summary>
        /// AddDevice sets this true; RemoveWithDelayAsync sets it false partway through a reset
        /// cycle.
        /// </summary>
        public bool IsConnected { get; set; }

        public bool TestSensorConnected { get; set; } = true;

        /// <summary>
        /// Builds a new list on every read, so changes made to the returned items are not kept.
        /// </summary>
        public List<ResolutionInfoResponse> Resolutions => new()
        {
            new ResolutionInfoResponse()
            {
                Name = "2560x1440@60",
                Public = true
            },
            new()
            {
                Name = "1440x2560@70",
                Public = true
            },
            new ResolutionInfoResponse()
            {
                Name = "1440x2560@120",
                Public = true
            },
            new ResolutionInfoResponse()
            {
                Name = "2160x3840@75(6bit)",
                Public = true
            },
            new()
            {
                Name = "2880x2880@90",
                Public = true
            }
        };

        public string? Resolution
        {
            get => _resolution;
            set
            {
                // As with AudioDisabled, every assignment restarts the simulated device in the
                // background.
                _resolution = value;
                Reset();
            }
        }

        public string? ResolutionDefault => "not set";

        /// <summary>
        /// Name of the first Resolutions entry, 2560x1440@60.
        /// </summary>
        public string? ResolutionDefaultTiled => Resolutions.First().Name;

        /// <summary>
        /// The firmware part reflects the current or upgraded version; the bootloader data and
        /// hardware id are fixed.
        /// </summary>
        public VersionInfoResponse VersionInfo => new()
        {
            Firmware = _firmwareVersionResponseData,
            Bootloader = new FirmwareVersionResponseData
            {
                BuildDate = "1234-01-23 14:15:16 +0300",
                BuildNumber = 4,
                Major = 1,
                Minor = 2,
                Bugfix = 3,
            },
            Hwid = "AB",
        };

        public int? FirmwareLockLevel { get; set; } = 0;

        /// <summary>
        /// Set true when a firmware upgrade completes and false in every reset cycle run through
        /// ResetAsync.
        /// </summary>
        public bool FirmwareRestoreAllowed { get; private set; }

        /// <summary>
        /// Index of the last accepted firmware chunk, or -1 right after a new upgrade starts.
        /// </summary>
        public int LastFwSeqNum { get; private set; }

        public int[] FirmwareLockAvailableLevels => new[]
        {
            0,
            1_000,
        };

        public IpdData IpdData => _ipdData;

        public uint IpdMaxValue => _ipdMaxValue;

        public uint IpdMinValue => _ipdMinValue;

        public LedPatternResponse LedPatternResponse { get; init; }

        /// <summary>
        /// Applies only the fields present in the request; ForceState sets the current state
        /// directly.
        /// </summary>
        public void SetScrensaver(ScreensaverRequest request)
        {
            if (request.Enabled.HasValue)
            {
                _screensaver.Enabled = request.Enabled.Value;
            }

            if (request.MaxState.HasValue)
            {
                _screensaver.MaxState = request.MaxState.Value;
            }

            if (request.Timeout.HasValue)
            {
                _screensaver.Timeout = request.Timeout.Value;
            }

            if (request.Timeout2.HasValue)
            {
                _screensaver.Timeout2 = request.Timeout2.Value;
            }

            if (request.Timeout3.HasValue)
            {
                _screensaver.Timeout3 = request.Timeout3.Value;
            }

            if (request.ForceState.HasValue)
            {
                _screensaver.CurrentState = request.ForceState;
            }

            // Reset is checked last and swaps in a whole new default screensaver, so it discards
            // any other values set by the same request.
            if (request.Reset.HasValue)
            {
                if (request.Reset.Value)
                {
                    _screensaver = GetDefaultScreensaver();
                }
            }
        }

        public ScreensaverResponse GetScreensaver()
        {
            return new ScreensaverResponse
            {
                CurrentState = _screensaver.CurrentState,
                Enabled = _screensaver.Enabled,
                MaxState = _screensaver.MaxState,
                Available = _screensaver.Available.ToList(),
                Timeout = _screensaver.Timeout,
                Timeout2 = _screensaver.Timeout2,
                Timeout3 = _screensaver.Timeout3
            };
        }

        /// <summary>
        /// Only fields with values change; the multi-IMU flags stay as set at construction.
        /// </summary>
        public void ProcessImuRequest(ImuRequest request)
        {
            if (request.Enabled.HasValue)
            {
                _imu.Enabled = request.Enabled.Value;
            }

            if (request.BiasThresh.HasValue)
            {
                _imu.BiasThresh = request.BiasThresh.Value;
            }

            if (request.DeadZone.HasValue)
            {
                _imu.DeadZone = request.DeadZone.Value;
            }
        }

        public ImuResponse GetImuResponse()
        {
            return new ImuResponse()
            {
                Enabled = _imu.Enabled,
                DeadZone = _imu.DeadZone,
                BiasThresh = _imu.BiasThresh,
                MultiImuSupported = _imu.MultiImuSupported,
                MultiImuRunning = _imu.MultiImuRunning,
            };
        }

        public void HandleIrBrightnessRequest(IrBrightnessRequest request)
        {
            // Replaces both eyes at once from the request and carries the supported flag over from
            // the previous state.
            _irBrightness = new IrBrightness(request.BrightnessLe, request.BrightnessRe, _irBrightness.IsSupported);
        }

        public IrBrightnessResponse GetIrBrightnessResponse()
        {
            return new IrBrightnessResponse()
            {
                BrightnessLe = _irBrightness.Left,
                BrightnessRe = _irBrightness.Right,
                Supported = _irBrightness.IsSupported
            };
        }

        /// <summary>
        /// Returns fixed dummy NVM content that does not depend on device state.
        /// </summary>
        public DumpNvmResponse GetDumpNvmResponse() => new()
        {
            Ro = DumpNvmResponseDummyData.Ro,
            Rw = DumpNvmResponseDummyData.Rw,
            RwBck = DumpNvmResponseDummyData.RwBck,
        };

        /// <summary>
        /// Stops the uptime clock, cancels the IMU task and any IPD task, then waits for both; the
        /// cancellation exceptions thrown from their delays are expected and swallowed.
        /// </summary>
        public async Task TerminateAsync()
        {
            _uptimeStopwatch.Stop();
            _imuProcessingCancellationTokenSource.Cancel();
            _ipdProcessingCancellationTokenSource?.Cancel();

            try
            {
                await _imuProcessingTask;
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }

            try
            {
                if (_ipdProcessingTask != null)
                {
                    await _ipdProcessingTask;
                }
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Fire-and-forget: returns at the first await, while removal and re-adding continue in the
        /// background.
        /// </summary>
        public async void Reset()
        {
            await ResetAsync();
        }

        public void AddDevice()
        {
            // Marked connected before AddToSystem is raised, so handlers already see IsConnected
            // as true.
            IsConnected = true;
            AddToSystem(this, new SimulatedHeadsetDeviceEventArgs(this));
        }

        public async Task AddDeviceDelayedAsync()
        {
            await Task.Delay(_configuration.DelayBeforeAdding);
            AddDevice();
        }

        /// <summary>
        /// Restarts the uptime counter, then starts a reset cycle without awaiting it.
        /// </summary>
        public void FactoryReset()
        {
            _uptimeStopwatch.Restart();
            ResetAsync();
        }

        /// <summary>
        /// Returns the reported firmware version to the default without a reset cycle;
        /// FirmwareRestoreAllowed is left as it is.
        /// </summary>
        public void RestoreFirmware()
        {
            _firmwareVersionResponseData = GetDefaultFirmwareResponse();
        }

        /// <summary>
        /// Chunks must arrive with seqNum 0, 1, 2, ... with no gaps. A gap or repeat throws and
        /// ends the upgrade; the next upgrade starts with an empty buffer. The chunk where seqNum
        /// equals seqLen - 1 completes the upgrade.
        /// </summary>
        public async void ProcessFirmwareChunk(int seqNum, int seqLen, string payload)
        {
            if (_upgradingFw == false)
            {
                _upgradingFw = true;
                LastFwSeqNum = -1;
                _fwBuffer.Clear();
            }

            if (seqNum != LastFwSeqNum + 1)
            {
                _upgradingFw = false;
                throw new HmdException("DevComProtocolCmdError");
            }

            _fwBuffer.Append(payload);
            LastFwSeqNum = seqNum;

            // Blocks the calling thread for about 5 ms per chunk.
            Task.Delay(5).GetAwaiter().GetResult();

            // On the last chunk the device is removed and the version is read from the collected
            // data. Only then are the buffer and upgrade flag cleared, since UpdateFirmwareVersion
            // reads the buffer. Restore becomes allowed and the device is re-added after its
            // delay.
            if (seqNum == seqLen - 1)
            {
                await RemoveWithDelayAsync();
                UpdateFirmwareVersion();
                _fwBuffer = new();
                _upgradingFw = false;
                FirmwareRestoreAllowed = true;
                await AddDeviceDelayedAsync();
            }
        }

        public void SetSerialNumber(uint serialNumber)
        {
            // The serial number changes between removal and re-adding, so listeners see the device
            // leave under the old number and return under the new one.
            ResetAsync(() => { _configuration.SerialNumber = serialNumber; });
        }

        public void SetProductId(string productId)
        {
            // Changes the product id at once, with no reset cycle.
            _configuration.ProductId = productId;
        }

        /// <summary>
        /// Only fields with values change; per-eye settings are edited in place, and
        /// PulseLengthPctMax is never changed here.
        /// </summary>
        public void ProcessLcdBrightnessRequest(LcdBrightnessRequest request)
        {
            if (request.Brightness.HasValue)
            {
                _lcdBrightness.Brightness = request.Brightness.Value;
            }

            if (request.TePwmAllowed.HasValue)
            {
                _lcdBrightness.IsTePwmAllowed = request.TePwmAllowed.Value;
            }

            if (request.SettingsLe != null)
            {
                if (request.SettingsLe.PulseLengthPct.HasValue)
                {
                    _lcdBrightness.LeftDisplaySettings.PulseLengthPct = request.SettingsLe.PulseLengthPct.Value;
                }

                if (request.SettingsLe.PulseLeadPct.HasValue)
                {
                    _lcdBrightness.LeftDisplaySettings.PulseLeadPct = request.SettingsLe.PulseLeadPct.Value;
                }
            }

            if (request.SettingsRe != null)
            {
                if (request.SettingsRe.PulseLengthPct.HasValue)
                {
                    _lcdBrightness.RightDisplaySettings.PulseLengthPct = request.SettingsRe.PulseLengthPct.Value;
                }

                if (request.SettingsRe.PulseLeadPct.HasValue)
                {
                    _lcdBrightness.RightDisplaySettings.PulseLeadPct = request.SettingsRe.PulseLeadPct.Value;
                }
            }
        }

        public LcdBrightnessResponse GetLcdBrightnessResponse()
        {
            return new LcdBrightnessResponse
            {
                Brightness = _lcdBrightness.Brightness,
                TePwmAllowed = _lcdBrightness.IsTePwmAllowed,
                TePwmSupported = _lcdBrightness.IsTePwmSupported,
                SettingsLe = _lcdBrightness.LeftDisplaySettings,
                SettingsRe = _lcdBrightness.RightDisplaySettings
            };
        }

        public void HandleLedLogoRequest(LedLogoRequest request)
        {
            if (request.Enabled.HasValue)
            {
                _ledLogo.Enabled = request.Enabled.Value;
            }

            if (request.Red.HasValue)
            {
                _ledLogo.R = request.Red.Value;
            }

            if (request.Green.HasValue)
            {
                _ledLogo.G = request.Green.Value;
            }

            if (request.Blue.HasValue)
            {
                _ledLogo.B = request.Blue.Value;
            }
        }

        public LedLogoResponse GetLedLogoResponse()
        {
            return new LedLogoResponse
            {
                Enabled = _ledLogo.Enabled,
                Red = _ledLogo.R,
                Green = _ledLogo.G,
                Blue = _ledLogo.B
            };
        }

        /// <summary>
        /// Uptime is the whole minutes since the stopwatch last started, reported for both HMD and
        /// display; the temperature histogram is fixed.
        /// </summary>
        public StatsResponse GetStatsResponse()
        {
            List<TemperatureRange> temperatureRange = new ()
            {
                new TemperatureRange
                {
                    RangeFrom = null,
                    RangeTo = 40,
                    NumMinutes = 1050
                },
                new TemperatureRange
                {
                    RangeFrom = 40,
                    RangeTo = 60,
                    NumMinutes = 520
                },
                new TemperatureRange
                {
                    RangeFrom = 60,
                    RangeTo = 80,
                    NumMinutes = 150
                },
                new TemperatureRange
                {
                    RangeFrom = 80,
                    RangeTo = null,
                    NumMinutes = 10
                },
            };

            // Example: 95 seconds elapsed gives about 1.58 minutes, which the int cast below
            // reports as 1.
            var uptime = _uptimeStopwatch.Elapsed.TotalMinutes;
            var statsReponse = new StatsResponse()
            {
                HmdUptime = (int)uptime,
                DisplayUptime = (int)uptime,
                TemperatureRanges = temperatureRange
            };

            return statsReponse;
        }

        /// <summary>
        /// Each call counts as one more second of CPU time, however much real time passed since the
        /// previous call.
        /// </summary>
        public CpuStatsResponse GetCpuStatsResponse()
        {
            UpdateCpuStatsResponse();
            return _cpuStatsResponse;
        }

        public EdidResponse GetEdidResponse()
        {
            return new EdidResponse
            {
                LeftPanel = new EdidPanel
                {
                    Data = "AgQGCAoMDhASFA==",
                    Length = 9999
                },
                RightPanel = new EdidPanel
                {
                    Data = "AgQGCAoMDhASFA==",
                    Length = 5555
                }
            };
        }

        public IdentResponse GetIdentResponse()
        {
            // Panels get random properties except a fixed manufacturer id and a 1920x1080 mode
            // whose refresh rate is one of 60, 120, 144 or 240.
            var fake = new AutoFaker<Panel>()
                .RuleFor(panel => panel.ManufacturerId, _ => "ELLETOR")
                .RuleFor(panel => panel.Mode, f => $"1920x1080@{f.PickRandom(60, 120, 144, 240)}");

            return new IdentResponse
            {
                Sn = SerialNumber,
                ProductId = ProductId,
                ConfigurationDescription = "Configuration description",
                LeftPanel = fake.Generate(),
                RightPanel = fake.Generate()
            };
        }

        /// <summary>
        /// Cancels any running IPD animation and blocks until it ends before starting the next, so
        /// only one animation changes IPD at a time. Wait on a cancelled task throws an
        /// AggregateException wrapping the cancellation, which the filter swallows.
        /// </summary>
        public Task StartProcessingIpdSetting(HmdIpd hmdIpd)
        {
            _ipdProcessingCancellationTokenSource?.Cancel();
            try
            {
                _ipdProcessingTask?.Wait();
            }
            catch (AggregateException ex) when (ex.InnerException is OperationCanceledException)
            {
            }

            _ipdProcessingCancellationTokenSource = new CancellationTokenSource();
            _ipdProcessingTask = Task.Run(
                () => StartProcessingIpdSettingInternalAsync(hmdIpd, _ipdProcessingCancellationTokenSource.Token),
                _ipdProcessingCancellationTokenSource.Token);

            // The returned task finishes once the new values are stored and the final IpdChanged
            // has been raised.
            return _ipdProcessingTask;
        }

        /// <summary>
        /// With the default configuration, Closed is raised after 2 s and RemoveFromSystem after 4
        /// s; IsConnected turns false just before RemoveFromSystem.
        /// </summary>
        public async Task RemoveWithDelayAsync()
        {
            await Task.Delay(_configuration.DelayBeforeReset);
            InvokeSafely(() => Closed(this, EventArgs.Empty));
            await Task.Delay(_configuration.DelayBeforeRemoval);
            IsConnected = false;
            InvokeSafely(() => RemoveFromSystem(this, new SimulatedHeadsetDeviceEventArgs(this)));
        }

        /// <summary>
        /// chip_reset and video_reset are accepted without changing state; any other subcommand
        /// throws InvalidOperationException.
        /// </summary>
        public void HandleAnxRequest(AnxRequest request)
        {
            switch (request.Subcmd)
            {
                case "power_off":
                {
                    _anxData.IsPowerOn = false;
                    return;
                }

                case "power_on":
                {
                    _anxData.IsPowerOn = true;
                    return;
                }

                case "hpd_off":
                {
                    _anxData.IsHpdOn = false;
                    return;
                }

                case "hpd_on":
                {
                    _anxData.IsHpdOn = true;
                    return;
                }

                case "chip_reset":
                case "video_reset":
                {
                    return;
                }

                default:
                    throw new InvalidOperationException("Unknown ANX subcmd type: " + request.Subcmd);
            }
        }

        public AnxResponse GetAnxResponse()
        {
            return new AnxResponse
            {
                PowerOn = _anxData.IsPowerOn,
                HpdOn = _anxData.IsHpdOn,
                Supported = _anxData.Supported
            };
        }

        public LedBrightnessResponse GetLedBrightnessResponse()
        {
            return new LedBrightnessResponse
            {
                Brightness = _ledBrightness,
                Supported = _isLedBrightnessSupported
            };
        }

        /// <summary>
        /// Blocks the caller for 5 seconds, then returns a fully random result; throws when
        /// TestSensorConnected is false.
        /// </summary>
        public SensorTestResponse GetSensorTestResponse()
        {
            if (TestSensorConnected)
            {
                var fake = new AutoFaker<SensorTestResponse>();
                Thread.Sleep(5_000);
                return fake.Generate();
            }
            else
            {
                throw new Exception("Test sensor is not connected!");
            }
        }

        public TempResponse GetTemperatureResponse(TempRequest request)
        {
            return ProcessTempRequest(request);
        }

        /// <summary>
        /// Returns the shared instance itself, so the caller sees later changes made by
        /// ProcessDebugRequest.
        /// </summary>
        public DebugResponse GetDebugResponse()
        {
            lock (_debugResponseLock)
            {
                return _debugResponse!;
            }
        }

        /// <summary>
        /// Flags and level are always copied. Modules change only when the request lists some: each
        /// known module is switched on if its name is listed and off otherwise, and listed names
        /// that match no module are ignored.
        /// </summary>
        public void ProcessDebugRequest(DebugRequest request)
        {
            lock (_debugResponseLock)
            {
                _debugResponse!.Enabled = request.Enabled;
                _debugResponse.ConsoleEnabled = request.ConsoleEnabled;
                _debugResponse.Level = request.Level;

                if (request.Modules is null)
                {
                    return;
                }

                // Simulate sending a partial module list
                foreach (var subsList in _debugResponse.Modules)
                {
                    foreach (var dicElem in subsList)
                    {
                        if (request.Modules.Contains(dicElem.Key))
                        {
                            subsList[dicElem.Key] = true;
                        }
                        else
                        {
                            subsList[dicElem.Key] = false;
                        }
                    }
                }
            }
        }

        public PeripheralResponseData[] GetPeripheralResponse()
        {
            return CreatePeripheralsResponse();
        }

        /// <summary>
        /// Entries are applied by index to the six peripherals, so the list may hold at most six
        /// values; a shorter list leaves the remaining peripherals at their defaults.
        /// </summary>
        public void SetPeripheralsState(List<bool> state)
        {
            _peripheralsState = state;
        }

        /// <summary>
        /// Removes the device, clears FirmwareRestoreAllowed, runs the optional action while the
        /// device is absent, then re-adds it.
        /// </summary>
        private async Task ResetAsync(Action? actionBeforeAdding = null)
        {
            await RemoveWithDelayAsync();
            FirmwareRestoreAllowed = false;
            actionBeforeAdding?.Invoke();
            await AddDeviceDelayedAsync();
        }

        /// <summary>
        /// Same cycle as the overload above without an action; a call with no arguments binds to
        /// this one.
        /// </summary>
        private async Task ResetAsync()
        {
            await RemoveWithDelayAsync();
            FirmwareRestoreAllowed = false;
            await AddDeviceDelayedAsync();
        }

        /// <summary>
        /// Every 100 ms raises a sample whose firmware time is the microseconds since the
        /// configured Start, with four independent random floats as rotation. It ends when the
        /// cancelled delay throws.
        /// </summary>
        private async Task InvokeImuProcessingAsync()
        {
            var fakerEn = new Faker("en");
            while (!_imuProcessingCancellationTokenSource.IsCancellationRequested)
            {
                var timeSpan = _dateTimeProvider.Now.Subtract(_configuration.Start);

                var imuData = new ImuData
                {
                    timeFw = (uint)timeSpan.TotalMicroseconds,
                    rotation = new QuaternionF
                    {
                        x = fakerEn.Random.Float(),
                        y = fakerEn.Random.Float(),
                        z = fakerEn.Random.Float(),
                        w = fakerEn.Random.Float()
                    }
                };

                InvokeSafely(() => ImuChanged(this, new ImuChangedEventArgs(imuData)));
                await Task.Delay(100, _imuProcessingCancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Each pass collects the modules whose single flag is true and waits up to a second before
        /// trying again if there are none. Otherwise it builds a line from a random timestamp, a
        /// severity at or above Level, a random enabled module and a lorem sentence.
        /// </summary>
        private async Task InvokeDebugMessagesProcessingAsync()
        {
            var fakerEn = new Faker("en");
            while (!_debugMessagesCancellationTokenSource.IsCancellationRequested)
            {
                string debugMessage;
                IEnumerable<IDictionary<string, bool>> enabledSubsystems;

                lock (_debugResponseLock)
                {
                    enabledSubsystems = _debugResponse!.Modules.Where(d => d[d.Keys.First()]);
                }

                if (enabledSubsystems.IsEmpty())
                {
                    await Task.Delay(fakerEn.Random.Int(1, 1000), _debugMessagesCancellationTokenSource.Token);
                    continue;
                }

                string[] availableSubsystems;
                string[] actualSeverityLevels;
                lock (_debugResponseLock)
                {
                    availableSubsystems = enabledSubsystems.Select(x => x.Keys.First()).ToArray();
                    // For example, Level 2 keeps INFO, WARN and ERROR.
                    actualSeverityLevels = _debugSeverityLevels.Skip(_debugResponse.Level).ToArray();
                }

                var timestamp = fakerEn.Random.Long(0, 1_930_707_223);
                var severity = fakerEn.PickRandom(actualSeverityLevels);
                var subsystem = fakerEn.PickRandom(availableSubsystems);
                var sentence = fakerEn.Lorem.Sentence();
                // Example shape: [DEBUG] 123456 [WARN] word: A lorem sentence.
                debugMessage = $"[DEBUG] {timestamp} [{severity}] {subsystem}: {sentence}";

                InvokeSafely(() =>
                {
                    DebugMessageReceived(this, new DebugMessageReceivedEventArgs(new DebugMessageData(debugMessage)));
                });

                await Task.Delay(fakerEn.Random.Int(1, 1000), _debugMessagesCancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Logs any exception from an event handler, so a throwing subscriber does not end the
        /// calling loop or reset sequence.
        /// </summary>
        private void InvokeSafely(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, string.Empty);
            }
        }

        private async Task StartProcessingIpdSettingInternalAsync(HmdIpd hmdIpd, CancellationToken cancellationToken)
        {
            // Keeps the current focus; only left, right and their meter values come from the
            // request.
            var newIpdData = new IpdData(hmdIpd.left, hmdIpd.right, IpdData.Focus, hmdIpd.leftMeters, hmdIpd.rightMeters);
            int leftIpdOffset = 0;
            int leftIpdDifference = (int)(newIpdData.LeftIpd - IpdData.LeftIpd);
            int rightIpdOffset = 0;
            int rightIpdDifference = (int)(newIpdData.RightIpd - IpdData.RightIpd);
            // Continues only while both sides are still short of their targets, so it stops as
            // soon as either side arrives; if either difference is zero, no intermediate events
            // are raised. Example: from 4000/5000 to 4003/5010, events report 4000/5000, 4001/5001
            // and 4002/5002, then the left offset reaches 3 and the loop ends.
            while (leftIpdOffset != leftIpdDifference && rightIpdOffset != rightIpdDifference)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Offsets are added to the old values, which stay in _ipdData until stepping
                // finishes.
                InvokeSafely(() =>
                    IpdChanged(this, new IpdChangedEventArgs(new HmdIpd
                    {
                        left = (uint)(IpdData.LeftIpd + leftIpdOffset),
                        right = (uint)(IpdData.RightIpd + rightIpdOffset),
                        focus = IpdData.Focus
                    })));

                if (leftIpdDifference > 0)
                {
                    leftIpdOffset++;
                }
                else if (leftIpdDifference < 0)
                {
                    leftIpdOffset--;
                }

                if (rightIpdDifference > 0)
                {
                    rightIpdOffset++;
                }
                else if (rightIpdDifference < 0)
                {
                    rightIpdOffset--;
                }

                // Gives about one step per millisecond and is where cancellation can end the task
                // between steps.
                await Task.Delay(1, cancellationToken);
            }

            // Stored only after stepping ends and followed by one event with the exact target
            // values; a cancelled run leaves the old values in place.
            _ipdData = newIpdData;
            InvokeSafely(() =>
                IpdChanged(this, new IpdChangedEventArgs(new HmdIpd
                {
                    left = IpdData.LeftIpd,
                    right = IpdData.RightIpd,
                    focus = IpdData.Focus
                })));
        }

        /// <summary>
        /// Timeouts are in seconds: 57600, 86400 and 172800; Available also offers 300 for five
        /// minutes.
        /// </summary>
        private Screensaver GetDefaultScreensaver()
        {
            return new Screensaver
            {
                Enabled = true,
                CurrentState = 0,
                MaxState = 3,
                Timeout = (int)TimeSpan.FromHours(16).TotalSeconds,
                Timeout2 = (int)TimeSpan.FromHours(24).TotalSeconds,
                Timeout3 = (int)TimeSpan.FromHours(48).TotalSeconds,
                Available = new List<int>
                {
                    (int)TimeSpan.FromMinutes(5).TotalSeconds,
                    (int)TimeSpan.FromHours(16).TotalSeconds,
                    (int)TimeSpan.FromHours(24).TotalSeconds,
                    (int)TimeSpan.FromHours(48).TotalSeconds
                }
            };
        }

        private void InitializeFeatures(SimulatedHeadsetDeviceConfiguration configuration)
        {
            if (configuration.HasUltraleap)
            {
                Children.Add(new DeviceDesc
                {
                    address = "leapAddress",
                    type = DeviceType.UltraLeap,
                    dip = "leapDip",
                    children = new List<DeviceDesc>(),
                });
            }
        }

        private FirmwareVersionResponseData GetDefaultFirmwareResponse()
        {
            return new FirmwareVersionResponseData
            {
                BuildDate = "2023-04-14 14:15:12 +0300",
                BuildNumber = 1,
                Major = 1,
                Minor = 2,
                Bugfix = 3,
            };
        }

        /// <summary>
        /// Builds 3 to 10 modules, each a one-entry dictionary holding a random word and a random
        /// flag, so repeated words become separate entries. Level is an index from 0 to 4 into
        /// _debugSeverityLevels.
        /// </summary>
        private DebugResponse GetDefaultDebugResponse()
        {
            var fakerEn = new Faker("en");

            var n = fakerEn.Random.Int(3, 10);
            var modules = new List<IDictionary<string, bool>>();

            for (int i = 0; i < n; i++)
            {
                modules.Add(new Dictionary<string, bool> { { fakerEn.Lorem.Word(), fakerEn.Random.Bool() } });
            }

            return new()
            {
                ConsoleEnabled = fakerEn.Random.Bool(),
                Enabled = fakerEn.Random.Bool(),
                Level = fakerEn.Random.Int(0, _debugSeverityLevels.Length - 1),
                Modules = modules
            };
        }

        private void UpdateFirmwareVersion()
        {
            // Decodes all chunk payloads joined as one Base64 string, so together they must form
            // valid Base64; the parser is chosen by the firmware type detected from the bytes.
            var fwContent = Convert.FromBase64String(_fwBuffer.ToString());
            var firmwareParser = _firmwareParserFactory.CreateFirmwareParser(FirmwareDataHelpers.GetFirmwareType(fwContent));
            var firmwareParseResult = firmwareParser.Parse(fwContent);

            var firmwareVersion = firmwareParseResult.Version;

            _firmwareVersionResponseData = new FirmwareVersionResponseData
            {
                BuildDate = firmwareVersion.BuildDate!.Value.ToString("yyyy-MM-dd HH:mm:ss +0300"),
                BuildNumber = firmwareVersion.Revision,
                Major = firmwareVersion.Major,
                Minor = firmwareVersion.Minor,
                Bugfix = firmwareVersion.Build,
            };
        }

        /// <summary>
        /// Builds 10 to 20 threads, including thread 0 named IDLE; every stack depth is a power of
        /// two from 16 to 65536, with StackFree no larger than it.
        /// </summary>
        private CpuStatsResponse GetDefaultCpuStatsResponse()
        {
            var fakerEn = new Faker("en");

            int threadCount = fakerEn.Random.Int(10, 20);
            var idleStackDepth = (int)Math.Pow(2, fakerEn.Random.Int(4, 16));
            List<CpuThread> threads = new()
            {
                new()
                {
                    Id = 0,
                    BasePrio = fakerEn.Random.Int(0, 10),
                    Prio = fakerEn.Random.Int(0, 10),
                    Name = "IDLE",
                    StackDepth = idleStackDepth,
                    StackFree = fakerEn.Random.Int(0, idleStackDepth),
                    State = fakerEn.Random.Char('A', 'Z').ToString(),
                    Time = 0
                }
            };

            for (int i = 1; i < threadCount; i++)
            {
                var stackDepth = (int)Math.Pow(2, fakerEn.Random.Int(4, 16));
                CpuThread thread = new()
                {
                    Id = i,
                    BasePrio = fakerEn.Random.Int(0, 10),
                    Prio = fakerEn.Random.Int(0, 10),
                    Name = fakerEn.Random.Word(),
                    StackDepth = stackDepth,
                    StackFree = fakerEn.Random.Int(0, stackDepth),
                    State = fakerEn.Random.Char('A', 'Z').ToString(),
                    Time = 0
                };

                threads.Add(thread);
            }

            var heapSize = (int)Math.Pow(2, fakerEn.Random.Int(4, 16));
            // MinimumFree is a random amount up to the size divided by four, so at most a quarter
            // of the heap, and Free is drawn between it and the size. Example: size 1024 and a
            // draw of 600 give MinimumFree 150.
            var minimumFree = fakerEn.Random.Int(0, heapSize) / 4;
            var heap1Size = (int)Math.Pow(2, fakerEn.Random.Int(4, 16));
            var minimumFree1 = fakerEn.Random.Int(0, heap1Size) / 4;

            return new CpuStatsResponse
            {
                CpuTotalTime = 0,
                Heap = new Heap()
                {
                    Size = heapSize,
                    Free = fakerEn.Random.Int(minimumFree, heapSize),
                    MinimumFree = minimumFree
                },
                Heap2 = new Heap()
                {
                    Size = heap1Size,
                    Free = fakerEn.Random.Int(minimumFree1, heap1Size),
                    MinimumFree = minimumFree1
                },
                Threads = threads,
            };
        }

        private void UpdateCpuStatsResponse()
        {
            // Increment every second
            _cpuStatsResponse.CpuTotalTime += (long)TimeSpan.FromSeconds(1).TotalMicroseconds;
            UpdateHeap(_cpuStatsResponse.Heap);
            UpdateHeap(_cpuStatsResponse.Heap2);
            UpdateThreads(_cpuStatsResponse.Threads);
        }

        /// <summary>
        /// Hands out at most one second in total, with each thread taking a random fraction of what
        /// is left. Example: weights 0.4 then 0.5 give 400000 µs, then 300000 µs, leaving 300000
        /// for the rest. Free stack space is redrawn for every thread.
        /// </summary>
        private void UpdateThreads(List<CpuThread> threads)
        {
            var fakerEn = new Faker("en");

            var secondsIn1Second = TimeSpan.FromSeconds(1).TotalMicroseconds;
            foreach (var thread in threads)
            {
                var incrWeight = fakerEn.Random.Double();
                var timeIncrement = (long)(incrWeight * secondsIn1Second);
                thread.Time += timeIncrement;
                thread.StackFree = fakerEn.Random.Int(0, thread.StackDepth);
                secondsIn1Second -= timeIncrement;
            }
        }

        /// <summary>
        /// Redraws Free between MinimumFree and Size; the minimum itself never changes.
        /// </summary>
        private void UpdateHeap(Heap heap)
        {
            var fakerEn = new Faker("en");
            heap.Free = fakerEn.Random.Int(heap.MinimumFree, heap.Size);
        }

        /// <summary>
        /// A null request, or one with none of the four flags set, returns one reading each for CPU
        /// and IMU temperature and fan speed. Otherwise flags are checked in the order
        /// LogPrintReset, LogPrint, then EventsRead when LogClear is not set; LogClear alone
        /// returns an empty response.
        /// </summary>
        private TempResponse ProcessTempRequest(TempRequest? request)
        {
            var tempResponse = new TempResponse();

            if (request == null || (request.LogClear is not true && request.LogPrint is not true && request.LogPrintReset is not true && request.EventsRead is not true))
            {
                tempResponse.Sensors.Add(new TempResponseValues
                {
                    Name = "CPU",
                    Value = _cpuTemperatures.Next()
                });

                tempResponse.Sensors.Add(new TempResponseValues
                {
                    Name = "IMU",
                    Value = _imuTemperatures.Next()
                });

                tempResponse.Fans.Add(new TempResponseValues
                {
                    Name = "Fan",
                    Value = _fanSpeeds.Next()
                });
            }
            else if (request.LogPrintReset is true)
            {
                // Recreates the series so readings start over, and resets the log counter so
                // LogPrint returns data again.
                InitializeTemperatureRandomSeries();
                _tempLogCounter = 0;
            }
            else if (request.LogPrint is true)
            {
                // Counter values 0 to 120 produce data, so 121 LogPrint calls return logs before
                // the response stays empty until LogPrintReset.
                if (_tempLogCounter > 120)
                {
                    return tempResponse;
                }

                // Each call returns 15 entries, each with CPU and IMU temperatures and 30 fan
                // readings, all truncated to int.
                for (int i = 0; i < 15; i++)
                {
                    LogData logData = new LogData();
                    logData.T.Add((int)_cpuTemperatures.Next());
                    logData.T.Add((int)_imuTemperatures.Next());
                    logData.F.Add(_fanSpeeds.Next(30).Select(x => (int)x).ToList());

                    tempResponse.LogData.Add(logData);
                }

                _tempLogCounter++;
            }
            else if (request.LogClear is not true)
            {
                if (request.EventsRead is true)
                {
                    var fakerEvents = new AutoFaker<TempEvent>();
                    // Twelve random events per EventsRead request.
                    tempResponse.Events.AddRange(fakerEvents.GenerateLazy(12));
                }
            }

            return tempResponse;
        }

        /// <summary>
        /// These attributes let the constructor count on all three series being set once this
        /// method returns.
        /// </summary>
        [MemberNotNull(nameof(_cpuTemperatures))]
        [MemberNotNull(nameof(_imuTemperatures))]
        [MemberNotNull(nameof(_fanSpeeds))]
        private void InitializeTemperatureRandomSeries()
        {
            _cpuTemperatures = new RandomSeries<double>(20, 90, 0.005);
            _imuTemperatures = new RandomSeries<double>(20, 90, 0.005);
            _fanSpeeds = new RandomSeries<double>(0, 100, 0.01);
        }

        private PeripheralResponseData[] CreatePeripheralsResponse()
        {
            PeripheralResponseData[] peripheralResponseData = new PeripheralResponseData[]
            {
                new PeripheralResponseData
                {
                    Name = "Peripheral1",
                    Available = false,
                    ActualState = false,
                    PowerSave = false,
                    WantedState = false,
                },
                new PeripheralResponseData
                {
                    Name = "Peripheral2",
                    Available = true,
                    ActualState = false,
                    PowerSave = false,
                    WantedState = false,
                },
                new PeripheralResponseData
                {
                    Name = "Peripheral3",
                    Available = true,
                    ActualState = true,
                    PowerSave = false,
                    WantedState = true,
                },
                new PeripheralResponseData
                {
                    Name = "Peripheral4",
                    Available = true,
                    ActualState = false,
                    PowerSave = false,
                    WantedState = true,
                },
                new PeripheralResponseData
                {
                    Name = "Peripheral5",
                    Available = true,
                    ActualState = true,
                    PowerSave = true,
                    WantedState = true,
                },
                new PeripheralResponseData
                {
                    Name = "Peripheral6",
                    Available = false,
                    ActualState = true,
                    PowerSave = true,
                    WantedState = true,
                }
            };

            // Overrides both wanted and actual state with the stored value at the same index.
            for (int i = 0; i < _peripheralsState.Count; i++)
            {
                peripheralResponseData[i].WantedState = _peripheralsState[i];
                peripheralResponseData[i].ActualState = _peripheralsState[i];
            }

            return peripheralResponseData;
        }

        /// <summary>
        /// Runs once from the constructor while _peripheralsState is empty, so it stores the
        /// default wanted states false, false, true, true, true, true.
        /// </summary>
        private void InitializePeripheralsState()
        {
            var response = CreatePeripheralsResponse();
            _peripheralsState = response
                .Select(p => p.WantedState)
                .ToList();
        }
    }
}
