/*
 * Runs a one-time hardware check for a wizard page and exposes the results as bindable properties.
 * DoStartActionAsync starts five independent queries on the thread pool (graphics card, CPU, RAM,
 * free disk space, USB controller) and shows a waiting popup until they all finish. Only after
 * that does it derive the graphics driver state from the card that was found. Each query writes
 * its raw value, a nullable pass flag and, when the check fails, a localized explanation that the
 * Show…PopupCommand handlers display. A successful run sets _initialized so later visits skip the
 * work, while a failed run leaves it false so the next visit retries.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Exceptions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.Core.Settings;

namespace VR.Tool.WpfApp.ViewModels
{
    public class WizardHardwareCheckBaseViewModel : WizardPageViewModelBase
    {
        private readonly IComputerComponentInformationService _computerComponentInformationService;
        private readonly ILogger<WizardHardwareCheckBaseViewModel> _logger;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ApplicationSettings _applicationSettings;
        private GraphicsCard _graphicsCard;
        private GraphicDriverState? _graphicDriverState;
        private string _optimalGraphicDriverVersion;
        private string _cpu;
        private long? _ram;
        private long? _diskSpace;
        private string _usb;
        /// <summary>
        /// The *IsCorrect flags start null and are assigned only by their matching check, so null
        /// means that check has not assigned a result.
        /// </summary>
        private bool? _cpuIsCorrect;
        private bool? _ramIsCorrect;
        private bool? _diskSpaceIsCorrect;
        private bool? _usbIsCorrect;
        /// <summary>
        /// Unlike the other descriptions, this one has no initializer and stays null until
        /// GetGpuAndDriverInfo assigns it.
        /// </summary>
        private string _graphicsCardDescription;
        private string _graphicsDriverDescription = string.Empty;
        private string _ramDescription = string.Empty;
        private string _diskSpaceDescription = string.Empty;
        private string _usbDescription = string.Empty;
        /// <summary>
        /// A controller passes when its version compares equal or greater, so 3.0 and 3.1 pass and
        /// 2.0 fails.
        /// </summary>
        private readonly Version _supportedUsbVersion = new("3.0");
        /// <summary>
        /// 32 × 1024³ = 34,359,738,368 bytes; the double product is exact and is cast back to long.
        /// </summary>
        private readonly long _recommendedRamCapacityInBytes = (long)(32d * 1024 * 1024 * 1024);
        /// <summary>
        /// 250 × 1024² = 262,144,000 bytes, which GetFreeDiskCapacity reports to the user as 250
        /// megabytes.
        /// </summary>
        private readonly long _recommendedFreeDiskCapacityInBytes = (long)(250d * 1024 * 1024);
        /// <summary>
        /// Set only after every query has finished without throwing; while it is true,
        /// DoStartActionAsync returns at once.
        /// </summary>
        private bool _initialized = false;
        private bool _isEnabledToGoNext = true;

        /// <summary>
        /// Leaves every injected service and all five popup commands null.
        /// </summary>
        public WizardHardwareCheckBaseViewModel()
        {
        }

        /// <summary>
        /// Each popup lambda reads its description property when the command runs rather than when
        /// it is built, so it shows the latest check result.
        /// </summary>
        public WizardHardwareCheckBaseViewModel(IDevice device, IPopupWindowProvider popupWindowProvider,
            ILogger<WizardHardwareCheckBaseViewModel> logger,
            IComputerComponentInformationService computerComponentInformationService,
            ApplicationSettings applicationSettings)
        {
            _popupWindowProvider = popupWindowProvider;
            _logger = logger;
            _computerComponentInformationService = computerComponentInformationService;
            _applicationSettings = applicationSettings;

            ShowGraphicsCardPopupCommand = new RelayCommand(p =>
            {
                OnShowPopup(TranslationManager.Instance.Translate("WizardHardwareCheck_GraphicsCardInfo"), GraphicsCardDescription);
            });

            ShowGraphicsDriverPopupCommand = new RelayCommand(p =>
            {
                OnShowPopup(TranslationManager.Instance.Translate("WizardHardwareCheck_GraphicsDriverInfo"), GraphicsDriverDescription);
            });

            ShowRAMPopupCommand = new RelayCommand(p =>
            {
                OnShowPopup(TranslationManager.Instance.Translate("WizardHardwareCheck_RamInfo"), RAMDescription);
            });

            ShowDiskSpacePopupCommand = new RelayCommand(p =>
            {
                OnShowPopup(TranslationManager.Instance.Translate("WizardHardwareCheck_DiskSpaceInfo"), DiskSpaceDescription);
            });

            ShowUSBPopupCommand = new RelayCommand(p =>
            {
                OnShowPopup(TranslationManager.Instance.Translate("WizardHardwareCheck_UsbInfo"), USBDescription);
            });
        }

        public GraphicsCard GraphicsCard
        {
            get { return _graphicsCard; }
            set { SetProperty(ref _graphicsCard, value); }
        }

        public GraphicDriverState? GraphicDriverState
        {
            get { return _graphicDriverState; }
            set { SetProperty(ref _graphicDriverState, value); }
        }

        public string OptimalGraphicDriverVersion
        {
            get { return _optimalGraphicDriverVersion; }
            set { SetProperty(ref _optimalGraphicDriverVersion, value); }
        }

        public string CPU
        {
            get { return _cpu; }
            set { SetProperty(ref _cpu, value); }
        }

        public long? RAM
        {
            get { return _ram; }
            set { SetProperty(ref _ram, value); }
        }

        public long? DiskSpace
        {
            get { return _diskSpace; }
            set { SetProperty(ref _diskSpace, value); }
        }

        public string USB
        {
            get { return _usb; }
            set { SetProperty(ref _usb, value); }
        }

        public bool? CPUIsCorrect
        {
            get { return _cpuIsCorrect; }
            set { SetProperty(ref _cpuIsCorrect, value); }
        }

        public bool? RAMIsCorrect
        {
            get { return _ramIsCorrect; }
            set { SetProperty(ref _ramIsCorrect, value); }
        }

        public bool? DiskSpaceIsCorrect
        {
            get { return _diskSpaceIsCorrect; }
            set { SetProperty(ref _diskSpaceIsCorrect, value); }
        }

        public bool? USBIsCorrect
        {
            get { return _usbIsCorrect; }
            set { SetProperty(ref _usbIsCorrect, value); }
        }

        public string GraphicsCardDescription
        {
            get { return _graphicsCardDescription; }
            set { SetProperty(ref _graphicsCardDescription, value); }
        }

        public string GraphicsDriverDescription
        {
            get { return _graphicsDriverDescription; }
            set { SetProperty(ref _graphicsDriverDescription, value); }
        }

        public string RAMDescription
        {
            get { return _ramDescription; }
            set { SetProperty(ref _ramDescription, value); }
        }

        public long RecommendedRamCapacityInBytes
        {
            get { return _recommendedRamCapacityInBytes; }
        }

        public long RecommendedFreeDiskCapacityInBytes
        {
            get { return _recommendedFreeDiskCapacityInBytes; }
        }

        public Version SupportedUsbVersion
        {
            get { return _supportedUsbVersion; }
        }

        public string DiskSpaceDescription
        {
            get { return _diskSpaceDescription; }
            set { SetProperty(ref _diskSpaceDescription, value); }
        }

        public string USBDescription
        {
            get { return _usbDescription; }
            set { SetProperty(ref _usbDescription, value); }
        }

        public ICommand ShowGraphicsCardPopupCommand { get; init; }

        public ICommand ShowGraphicsDriverPopupCommand { get; init; }

        public ICommand ShowRAMPopupCommand { get; init; }

        public ICommand ShowDiskSpacePopupCommand { get; init; }

        public ICommand ShowUSBPopupCommand { get; init; }

        /// <summary>
        /// Starts true; DoStartActionAsync turns it off while the checks run and turns it back on
        /// whether they succeed or fail.
        /// </summary>
        public bool IsEnabledToGoNext
        {
            get { return _isEnabledToGoNext; }
            set { SetProperty(ref _isEnabledToGoNext, value); }
        }

        /// <summary>
        /// Nothing is cancelled, because the queries started by DoStartActionAsync get no token and
        /// run to completion.
        /// </summary>
        public override void CancelOperations()
        {
        }

        public override async Task DoStartActionAsync()
        {
            // After one successful run, revisiting the page re-queries neither the hardware nor
            // the driver state.
            if (_initialized)
            {
                return;
            }

            // Task.Run starts each check as soon as the array is built, so the queries are already
            // running before the waiting popup appears. Each check writes its own set of
            // properties, so the checks do not overwrite one another.
            Task[] tasks = new Action[]
            {
                GetGpuAndDriverInfo,
                GetCpuInfo,
                GetRamCapacity,
                GetFreeDiskCapacity,
                GetUsbControllerInfo
            }.Select(Task.Run).ToArray();

            IsEnabledToGoNext = false;

            try
            {
                _popupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("WizardHardwareCheck_CheckingHardware"), true, null, 100, true);

                // WhenAll waits for every task and then rethrows the first failure into the catch
                // below. An empty card list also lands there, because a null card type falls to
                // the discard arm in GetGpuAndDriverInfo and throws.
                await Task.WhenAll(tasks);
                _initialized = true;

                IsEnabledToGoNext = true;

                await _popupWindowProvider.CloseWaitingAsync();
            }
            catch (Exception e)
            {
                // Returning here skips the driver-state step, which needs GraphicsCard, and leaves
                // _initialized false.
                _logger.LogError(e, "Error in fetching hardware info.");
                _popupWindowProvider.ShowErrorAndWaitForClose("Error in fetching hardware info.");
                await _popupWindowProvider.CloseWaitingAsync();

                IsEnabledToGoNext = true;
                return;
            }

            // GetDriverStateAndOptimalVersion handles errors inside its own try, so this catch
            // only sees a failing guard or an exception thrown from its catch blocks.
            try
            {
                GetDriverStateAndOptimalVersion();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error in getting graphics driver state and version");
                _popupWindowProvider.ShowErrorAndWaitForClose("Error in getting graphics driver state and version");
            }
        }

        private void GetGpuAndDriverInfo()
        {
            // Only the first card in the returned sequence is kept.
            var graphicsCards = _computerComponentInformationService.GetNvidiaGraphicCards();

            GraphicsCard = graphicsCards.FirstOrDefault();

            // An empty description for a supported card means there is nothing to explain.
            // OnShowPopup rejects a null message.
            GraphicsCardDescription = GraphicsCard?.Type switch
            {
                GraphicCardType.Supported => string.Empty,
                GraphicCardType.Unsupported => TranslationManager.Instance.Translate("WizardHardwareCheck_NotSupported"),
                GraphicCardType.NotRecognized => TranslationManager.Instance.Translate("WizardHardwareCheck_NotRecognized"),
                _ => throw new InvalidOperationException("Unknown GraphicCardType value")
            };
        }

        /// <summary>
        /// Reads the driver state and the optimal version from the card, then turns the state into
        /// a localized explanation that includes the optimal version in each non-OK message.
        /// Device-not-opened and unknown-card-type errors are shown to the user, while any other
        /// error, including an unmatched state value in the switch, is only logged. On any error,
        /// GraphicsDriverDescription keeps its previous value, which starts empty.
        /// </summary>
        private void GetDriverStateAndOptimalVersion()
        {
            // The guard sits outside the try, so a failure here propagates to DoStartActionAsync
            // instead of to the handlers below.
            Guard.IsNotNullInContext(GraphicsCard, nameof(GraphicsCard));

            try
            {
                GraphicDriverState = GraphicsCard.GetDriverState();
                // Read before the switch because every non-OK message formats this version into
                // its text.
                OptimalGraphicDriverVersion = GraphicsCard.GetOptimalDriverVersion();

                GraphicsDriverDescription = GraphicDriverState switch
                {
                    Core.Enums.GraphicDriverState.OK => string.Empty,
                    Core.Enums.GraphicDriverState.NotRecommended => TranslationManager.Instance.Translate("WizardHardwareCheck_DriverNotRecommended", OptimalGraphicDriverVersion),
                    Core.Enums.GraphicDriverState.NotVerified => TranslationManager.Instance.Translate("WizardHardwareCheck_DriverNotVerified", OptimalGraphicDriverVersion),
                    Core.Enums.GraphicDriverState.NotSupported => TranslationManager.Instance.Translate("WizardHardwareCheck_DriverNotSupported", OptimalGraphicDriverVersion),
                    _ => throw new InvalidOperationException($"Unknown value of type {nameof(GraphicDriverState)}.")
                };
            }
            catch (DeviceNotOpenedException se)
            {
                _logger.LogError(se, string.Empty);
                _popupWindowProvider.ShowErrorAndWaitForClose("Could not resolve graphics driver state, device is not connected.");
            }
            catch (UnknownGraphicsCardTypeException se)
            {
                _logger.LogError(se, string.Empty);
                _popupWindowProvider.ShowErrorAndWaitForClose("Could not resolve graphics driver state, unknown graphics card type: " + GraphicsCard.Name);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unexpected error in getting graphics driver state");
            }
        }

        /// <summary>
        /// The entries returned by the service are joined with ", ", and the CPU is always marked
        /// as passing because no threshold is applied.
        /// </summary>
        private void GetCpuInfo()
        {
            CPU = string.Join(", ", _computerComponentInformationService.GetCpuInfo());
            CPUIsCorrect = true;
        }

        private void GetRamCapacity()
        {
            var ramCapacityInBytes = _computerComponentInformationService.GetRamCapacityInBytes();
            RAM = ramCapacityInBytes;

            // Only strictly less fails, so exactly 32 GiB passes. For 16 GiB (17,179,869,184
            // bytes) the flag becomes false and the message shows 34,359,738,368 / 1024 / 1024 /
            // 1024 = 32 between the translated label and the gigabyte abbreviation.
            if (ramCapacityInBytes < _recommendedRamCapacityInBytes)
            {
                RAMIsCorrect = false;
                RAMDescription =
                    $"{TranslationManager.Instance.Translate("WizardHardwareCheck_Recommended")} {_recommendedRamCapacityInBytes / 1024 / 1024 / 1024} {TranslationManager.Instance.Translate("Common_GigabytesShortcut")}";
            }
            else
            {
                // RAMDescription is left alone on a pass, so it keeps its initial empty string.
                RAMIsCorrect = true;
            }
        }

        private void GetFreeDiskCapacity()
        {
            var freeSpaceInBytes = _computerComponentInformationService.GetFreeDiskSpaceInBytes();
            DiskSpace = freeSpaceInBytes;

            // Same rule as RAM: 262,143,999 free bytes fails and 262,144,000 passes. The message
            // shows 262,144,000 / 1024 / 1024 = 250 with the megabyte abbreviation.
            if (freeSpaceInBytes < _recommendedFreeDiskCapacityInBytes)
            {
                DiskSpaceIsCorrect = false;
                DiskSpaceDescription =
                    $"{TranslationManager.Instance.Translate("WizardHardwareCheck_Recommended")} {_recommendedFreeDiskCapacityInBytes / 1024 / 1024} {TranslationManager.Instance.Translate("Common_MegabytesShortcut")}";
            }
            else
            {
                DiskSpaceIsCorrect = true;
            }
        }

        /// <summary>
        /// Reports the newest USB controller found. Only UsbControllerNotFoundException is handled
        /// here, by logging it and showing its message; any other exception reaches Task.WhenAll in
        /// DoStartActionAsync.
        /// </summary>
        private void GetUsbControllerInfo()
        {
            IEnumerable<UsbController> usbControllers = new List<UsbController>();

            try
            {
                usbControllers = _computerComponentInformationService.GetUsbControllers();
                // Selects the first controller whose version equals the highest version in the
                // list, so versions 2.0, 3.1, 3.1 select the first 3.1 entry. An empty list makes
                // First throw InvalidOperationException.
                UsbController usbController = usbControllers.First(controller =>
                    controller.Version.CompareTo(usbControllers.Max(c => c.Version)) == 0);

                USB = usbController.ShortNameWithVersion;
                // Equal counts as a pass: 3.0 compared with 3.0 gives 0, so the flag is true,
                // while 2.0 gives a negative result and false.
                USBIsCorrect = usbController.Version.CompareTo(_supportedUsbVersion) >= 0;

                // Value cannot be null here because it was assigned on the line above. The message
                // appends the version text "3.0".
                if (USBIsCorrect.Value == false)
                {
                    USBDescription = $"{TranslationManager.Instance.Translate("WizardHardwareCheck_Recommended")} {_supportedUsbVersion}";
                }
            }
            catch (UsbControllerNotFoundException se)
            {
                _logger.LogError(se, string.Empty);
                _popupWindowProvider.ShowErrorAndWaitForClose(se.Message);
            }
        }

        /// <summary>
        /// The message must be non-null. A supported card leaves its description empty, which
        /// passes the guard.
        /// </summary>
        private void OnShowPopup(string caption, string message)
        {
            Guard.IsNotNullInContext(message, nameof(message));
            _popupWindowProvider.ShowInformationAndWaitForClose(message, caption);
        }
    }
}
