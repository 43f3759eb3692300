/*
 * Runs a live lighthouse sensor test for one XtalClipon device and shows its active sensors split
 * over two panels. WindowLoaded initialises the API wrapper, picks the device, builds SensorData
 * from its serial number and sensor status, and starts a background loop that polls the sensors
 * once a second. WindowClosed cancels that loop, waits for it and destroys the wrapper. SensorData
 * is shared by the loop, the panels and the JSON dump, and RefreshSensorDataPanels rebuilds the
 * panels after every poll.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Attributes;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Exceptions;
using VR.Tool.Core.Models.Lighthouse;
using VR.Tool.Core.Services.Lighthouse;

namespace VR.Tool.WpfApp.ViewModels
{
    public class LighthouseSensorTestViewModel : ViewModelBase
    {
        private readonly ILogger<LighthouseSensorTestViewModel> _logger;
        private readonly IPopupWindowProvider _popupWindowProvider;
        /// <summary>
        /// Created once per instance by the main constructor; after WindowClosed cancels it, it
        /// stays cancelled, so a later WindowLoaded would start a loop that stops at its first
        /// check.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = null!;
        private readonly ILighthouseAPIWrapper _lighthouseAPIWrapper = null!;
        private DeviceInfo? _device;

        private LighthouseSensorTestStatistics? _sensorData;

        /// <summary>
        /// Stays null when loading failed, which tells OnWindowClosedAsync there is no loop to
        /// cancel.
        /// </summary>
        private Task _updateSensorDataTask = null!;

        private LighthouseSensorsDataViewModel _lighthouseSensorsDataLeftViewModel = null!;

        private LighthouseSensorsDataViewModel _lighthouseSensorsDataRightViewModel = null!;

        private ICommand _windowLoaded = null!;
        private ICommand _windowClosed = null!;
        private ICommand _createJsonDump = null!;

        public LighthouseSensorTestViewModel()
        {
            _popupWindowProvider = null!;
            _logger = null!;
            _lighthouseAPIWrapper = null!;
            _device = null!;
            _sensorData = null;
            _lighthouseSensorsDataLeftViewModel = null!;
            _lighthouseSensorsDataRightViewModel = null!;
            _cancellationTokenSource = null!;
        }

        public LighthouseSensorTestViewModel(IPopupWindowProvider popupWindowProvider,
            ILighthouseAPIWrapper lighthouseAPIWrapper,
            ILogger<LighthouseSensorTestViewModel> logger,
            LighthouseSensorsDataViewModel lighthouseSensorsDataLeftViewModel,
            LighthouseSensorsDataViewModel lighthouseSensorsDataRightViewModel)
        {
            _popupWindowProvider = popupWindowProvider;
            _lighthouseAPIWrapper = lighthouseAPIWrapper;
            _logger = logger;
            _lighthouseSensorsDataLeftViewModel = lighthouseSensorsDataLeftViewModel;
            _lighthouseSensorsDataRightViewModel = lighthouseSensorsDataRightViewModel;
            _cancellationTokenSource = new CancellationTokenSource();
            WindowLoaded = new RelayCommand(_ => OnWindowLoaded(_cancellationTokenSource.Token), () => true);
            WindowClosed = new RelayCommand(_ => OnWindowClosedAsync(), () => true);
            // The dump is only allowed once SensorData exists, which happens after a successful
            // WindowLoaded.
            CreateJsonDump = new RelayCommand(_ => OnCreateJsonDumpAsync(), () => SensorData != null);
        }

        public LighthouseSensorTestStatistics? SensorData
        {
            get => _sensorData;
            set
            {
                SetProperty(ref _sensorData, value);
                // Rebuilds both panels so a newly assigned statistics object shows at once; a null
                // value leaves the panels as they are.
                RefreshSensorDataPanels();
            }
        }

        public LighthouseSensorsDataViewModel LighthouseSensorsDataLeftViewModel
        {
            get => _lighthouseSensorsDataLeftViewModel;
            set
            {
                SetProperty(ref _lighthouseSensorsDataLeftViewModel, value);
            }
        }

        public LighthouseSensorsDataViewModel LighthouseSensorsDataRightViewModel
        {
            get => _lighthouseSensorsDataRightViewModel;
            set
            {
                SetProperty(ref _lighthouseSensorsDataRightViewModel, value);
            }
        }

        public ICommand WindowLoaded
        {
            get => _windowLoaded;
            set
            {
                SetProperty(ref _windowLoaded, value);
            }
        }

        public ICommand WindowClosed
        {
            get => _windowClosed;
            set
            {
                SetProperty(ref _windowClosed, value);
            }
        }

        public ICommand CreateJsonDump
        {
            get => _createJsonDump;
            set
            {
                SetProperty(ref _createJsonDump, value);
            }
        }

        [InfinitusTool("LighthouseSensorTestWindow.InitWrapper")]
        private void OnWindowLoaded(CancellationToken cancellationToken)
        {
            // If Init fails, the wrapper is destroyed, the error is logged and shown, and no
            // polling starts.
            try
            {
                _lighthouseAPIWrapper.Init();
            }
            catch (Exception ex)
            {
                ReleaseWrapper();
                _logger.LogError(ex, string.Empty);
                _popupWindowProvider.ShowErrorAndWaitForClose("Error in LighthouseAPIWrapper initialization.");
                return;
            }

            // The test needs at least one device of type XtalClipon.
            if (_lighthouseAPIWrapper.DeviceCount == 0 || !_lighthouseAPIWrapper.DeviceInfos
                    .Any(x => x.DeviceType == Core.Enums.Lighthouse.EDeviceType.XtalClipon))
            {
                ReleaseWrapper();
                _logger.LogWarning("SteamVR sensor test not available. Connect sensor to proceed.");
                _popupWindowProvider.ShowErrorAndWaitForClose(
                    "SteamVR sensor test not available. Connect sensor to proceed.");
                return;
            }

            // Uses the first XtalClipon device, the one that passed the check above.
            _device = _lighthouseAPIWrapper.DeviceInfos
                .First(x => x.DeviceType == Core.Enums.Lighthouse.EDeviceType.XtalClipon);
            Guard.IsNotNullInContext(_device.SerialNumber, "_device.SerialNumber");
            Guard.IsNotNullInContext(_device.SensorsStatus, "_device.SensorsStatus");
            SensorData =
                new LighthouseSensorTestStatistics(_device.SerialNumber, _device.SensorsStatus);
            // The loop gets the token captured when the command ran and runs through Task.Run, so
            // this method returns without waiting for it.
            _updateSensorDataTask =
                Task.Run(async () => { await StartUpdatingSensorDataAsync(cancellationToken); });
        }

        /// <summary>
        /// With no task, as after a failed load, it only releases the wrapper, so Destroy may then
        /// run a second time after the call in OnWindowLoaded.
        /// </summary>
        private async void OnWindowClosedAsync()
        {
            try
            {
                if (_updateSensorDataTask != null)
                {
                    // Cancelling makes the loop throw OperationCanceledException at its next check
                    // or during Task.Delay; awaiting the task brings that exception here to be
                    // logged. Any other exception from the loop still leaves this method after the
                    // wrapper is released.
                    _cancellationTokenSource?.Cancel();
                    await _updateSensorDataTask;
                }
            }
            catch (OperationCanceledException ex)
            {
                _logger.LogWarning(ex, "StartUpdatingSensorDataAsync task canceled");
            }
            finally
            {
                ReleaseWrapper();
            }
        }

        [InfinitusTool("LighthouseSensorTestWindow.JsonDump_Click")]
        private async void OnCreateJsonDumpAsync()
        {
            Guard.IsNotNullInContext(SensorData, nameof(SensorData));
            // The suggested name joins SensorData.Name, the local time as
            // year_monthday_hourminutesecond, and the suffix _sensor_test.json; cancelling the
            // dialog writes nothing.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "All Files (*.json)|*.json",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                FileName = $"{SensorData.Name}_{DateTime.Now:yyyy_MMdd_HHmmss}_sensor_test.json"
            };
            var result = saveFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                try
                {
                    // An existing file is overwritten, and the whole JSON text, indented and
                    // without null properties, is built in memory before it is written.
                    using (var writer = new StreamWriter(saveFileDialog.FileName))
                    {
                        var opt = new JsonSerializerOptions
                        {
                            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                            WriteIndented = true
                        };
                        await writer.WriteAsync(JsonSerializer.Serialize(SensorData, opt));
                    }
                }
                catch (Exception ex)
                {
                    // Failures to open or write the file are logged and shown, not rethrown.
                    _logger.LogError(ex, "Sensor test JSON dump failed");
                    _popupWindowProvider.ShowErrorAndWaitForClose("JSON dump failed.");
                }
            }
        }

        [InfinitusTool("LighthouseSensorTestWindow.TestTimerTick")]
        private async Task StartUpdatingSensorDataAsync(CancellationToken cancellationToken)
        {
            // Ends only through an exception: cancellation or any exception other than
            // VRGlhException, which is logged before the loop goes on.
            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();
                Guard.IsNotNullInContext(_device, nameof(_device));
                Guard.IsNotNullInContext(_device.SensorsMap, "_device.SensorsMap");
                Guard.IsNotNullInContext(SensorData, nameof(SensorData));
                try
                {
                    // Polls the index of the device chosen in OnWindowLoaded.
                    _lighthouseAPIWrapper.PollSensors(_lighthouseAPIWrapper.DeviceInfos.IndexOf(_device), out var rawValues);
                    // SensorsMap maps each raw position i to an index in SensorData.Sensors, and
                    // rawValues is read at the same positions; only values above 0 update a
                    // sensor, so a zero or negative reading leaves its statistics unchanged.
                    for (var i = 0; i < _device.SensorsMap.Length; ++i)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        if (rawValues[i] > 0)
                        {
                            SensorData.Sensors[_device.SensorsMap[i]].Update(rawValues[i]);
                        }
                    }

                    RefreshSensorDataPanels();
                }
                catch (VRGlhException ex)
                {
                    _logger.LogWarning(ex, "Error while polling sensors");
                }

                // Waits one second between polls; cancellation during the wait ends the loop at
                // once.
                await Task.Delay(1000, cancellationToken);
            }
        }

        private void RefreshSensorDataPanels()
        {
            if (_sensorData == null)
            {
                return;
            }

            // activeSensors is a lazy query, run again by Count, Take and Skip, and each run reads
            // the current Active flags.
            var activeSensors = _sensorData.Sensors.Where(s => s.Active);
            // Math.Round rounds halves to even here: 5 active sensors give 2.5, rounded to 2, so
            // left gets 2 and right 3; 7 give 3.5, rounded to 4, so left gets 4 and right 3; with
            // none, both panels are empty.
            var sensorCountHalf = (int)Math.Round(activeSensors.Count() / 2.0, 0);

            // New collections replace the old ones instead of being changed in place, so each
            // panel's setter raises its change notification.
            LighthouseSensorsDataLeftViewModel.LighthouseSensors =
                new ObservableCollection<LighthouseSensor>(activeSensors.Take(sensorCountHalf));
            LighthouseSensorsDataRightViewModel.LighthouseSensors =
                new ObservableCollection<LighthouseSensor>(activeSensors.Skip(sensorCountHalf));
        }

        /// <summary>
        /// Errors from Destroy are logged and shown but not rethrown, so callers go on after a
        /// failed release.
        /// </summary>
        private void ReleaseWrapper()
        {
            try
            {
                _lighthouseAPIWrapper?.Destroy();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, string.Empty);
                _popupWindowProvider.ShowErrorAndWaitForClose("Error in releasing LighthouseAPIWrapper.");
            }
        }
    }
}
