/*
 * Builds a diagnostic dump for the connected headset and the host PC, writes it as indented JSON
 * to the temp folder, then zips it into a Documents subfolder and returns the zip path.
 * CreateAndGetSaveFilePathAsync drives the whole flow. It reads the device's current debug
 * settings, turns IMU streaming and all debug modules on, and subscribes to the IMU and
 * debug-message events. It then gathers OS, library, GPU, event log, runtime log, tool log, USB
 * and headset settings data. Event samples build up in two lock-guarded lists while this runs and
 * are copied into the dump afterwards. A finally block unsubscribes, clears the lists and puts the
 * IMU flag and debug modules back as they were.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Providers;
using Newtonsoft.Json;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device;
using Serilog.Events;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.Installer.Interfaces;
using VR.Tool.Installer.Models;
using VR.Tool.WpfApp.Interfaces;
using VR.Tool.WpfApp.Models.DiagnosticDump;
using VR.Tool.WpfApp.Models.Logs;
using VR.Tool.WpfApp.Providers;
using VR.Tool.Installer.Installers;
using WindowsDisplayAPI;
using VR.Tool.Core.Enums.Display;
using EventLog = System.Diagnostics.EventLog;
using VR.Tool.Core.Models;
using Microsoft.Extensions.DependencyInjection;

namespace VR.Tool.WpfApp.Services;

public partial class DiagnosticDumpCreator : IDiagnosticDumpCreator
{
    /// <summary>
    /// Root folder where the runtime writes its log files; GetRuntimeLogsAsync resolves every log
    /// name against it.
    /// </summary>
    private readonly string _programDataFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "elletor");

    /// <summary>
    /// Used both to find the archived-logs directory and as the prefix of its dictionary keys,
    /// which keeps old logs apart from current ones with the same file name.
    /// </summary>
    private const string _oldLogsDirectoryName = "old_logs";

    /// <summary>
    /// Filled by Device_ImuChanged during a dump and read by the dump method, so every access goes
    /// through _imuDataListLock; the list is cleared after each dump.
    /// </summary>
    private readonly List<ImuData> _imuDataList = [];

    /// <summary>
    /// Filled by Device_DebugMessageReceived during a dump, guarded by _debugMessagesLock and
    /// cleared after each dump.
    /// </summary>
    private readonly List<DebugMessageData> _debugMessageDataList = [];

    private readonly IComputerComponentInformationService _computerComponentInformationService;
    private readonly ISystemRegistryService _systemRegistryService;


    /// <summary>
    /// Destination of the zip archives; ArchiveDiagnosticDump creates it on demand.
    /// </summary>
    public string DocumentsFolder { get; } = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            "ELLETOR");
    private readonly ILogger<DiagnosticDumpCreator> _logger;
    private readonly IDevice _device;
    private readonly IDisplayDetector _displayDetector;
    private readonly ISteamVRInstaller _steamVRInstaller;
    private readonly IRuntimeInstaller _runtimeInstaller;
    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly IUsbDeviceEnumerator _usbDeviceEnumerator;
    private readonly ILogsProvider _logsProvider;

    public DiagnosticDumpCreator(IDevice device,
        ILogsProvider logsProvider,
        IDisplayDetector displayDetector,
        ISteamVRInstaller steamVRInstaller,
        IRuntimeInstaller runtimeInstaller,
        IDateTimeProvider dateTimeProvider,
        IUsbDeviceEnumerator usbDeviceEnumerator,
        ISystemRegistryService systemRegistryService,
        IComputerComponentInformationService computerComponentInformationService,
        ILogger<DiagnosticDumpCreator> logger)
    {
        _device = device;
        _logsProvider = logsProvider;
        _displayDetector = displayDetector;
        _steamVRInstaller = steamVRInstaller;
        _runtimeInstaller = runtimeInstaller;
        _dateTimeProvider = dateTimeProvider;
        _computerComponentInformationService = computerComponentInformationService;
        _usbDeviceEnumerator = usbDeviceEnumerator;
        _systemRegistryService = systemRegistryService;
        _logger = logger;
    }

    /// <summary>
    /// Returns the full path of the created zip; the device must answer its debug, version, sensor
    /// and settings queries for the dump to complete.
    /// </summary>
    public async Task<string> CreateAndGetSaveFilePathAsync(CancellationToken cancellationToken)
    {
        // Captured before anything is changed so RestoreDebugModulesAsync can reapply the original
        // enabled flag, console flag, level and active modules.
        var debugInfo = await _device.GetDebugResponseAsync();
        // Subscribing before IMU is switched on means samples from the moment streaming starts are
        // recorded.
        _device.ImuChanged += Device_ImuChanged;
        // The original flag is kept so the finally block writes back exactly what the user had;
        // IMU is forced on only when it was off.
        var isImuEnabled = _device.IsImuEnabled.Value;
        if (!isImuEnabled)
        {
            _device.IsImuEnabled.Value = true;
        }

        try
        {
            // Every module is switched on so debug messages produced while the rest of the data is
            // gathered end up in DebugData.
            await EnableAllDebugModulesAsync(debugInfo);
            _device.DebugMessageReceived += Device_DebugMessageReceived;
            var operatingSystem = GetOperatingSystem();
            var libraries = GetLibrariesData();
            var sensorTestResponse = await GetSensorTestDataAsync();
            var runtimeLogs = await GetRuntimeLogsAsync(cancellationToken);
            var logs = GetApplicationLogs();
            var serialNumber = _device.SerialNumber.Value;
            var deviceModel = await GetDeviceModelAsync();
            var settings = await GetHMDSettingsAsync();
            // GPU and event log queries run on the thread pool; the event log scan walks every
            // entry of every readable log and can take a while.
            var gpuInformation = await Task.Run(() => GetGpuData(cancellationToken), cancellationToken);
            var eventLogEntries = await Task.Run(() => GetDisplayPortEventLogEntries(cancellationToken), cancellationToken);
            var usbTree = _usbDeviceEnumerator.GetUsbDevicesTree();

            var diagnostic = new VR.Tool.WpfApp.Models.DiagnosticDump.DiagnosticDump
            {
                OperatingSystem = operatingSystem,
                Libraries = libraries,
                GPU = gpuInformation,
                SensorTest = sensorTestResponse,
                EventLogEntries = eventLogEntries,
                RuntimeLogs = runtimeLogs,
                ToolLogs = logs,
                SerialNumber = serialNumber,
                Model = deviceModel,
                Settings = settings,
                UsbTree = usbTree
            };

            // ToArray under the lock gives a snapshot, so a handler adding a sample at the same
            // time cannot change the collection while it is serialized.
            lock (_imuDataListLock)
            {
                diagnostic.ImuData = _imuDataList.ToArray();
            }

            lock (_debugMessagesLock)
            {
                diagnostic.DebugData = _debugMessageDataList.ToArray();
            }

            var json = JsonConvert.SerializeObject(
                diagnostic,
                new JsonSerializerSettings
                {
                    Formatting = Formatting.Indented,
                    ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                    Converters = [new LogDtoConverter()]
                });
            // The JSON goes to the temp folder first; ArchiveDiagnosticDump zips it and deletes
            // the temp copy.
            var jsonPath = await SaveToJsonAsync(_device.SerialNumber.Value, json, cancellationToken);
            return ArchiveDiagnosticDump(_device.SerialNumber.Value, jsonPath);
        }
        finally
        {
            // Handlers are removed before the lists are cleared so no late sample survives into
            // the next dump made by this instance.
            _device.ImuChanged -= Device_ImuChanged;
            _imuDataList.Clear();
            _device.IsImuEnabled.Value = isImuEnabled;
            // Reapplies the settings captured at the start, undoing EnableAllDebugModulesAsync.
            await RestoreDebugModulesAsync(debugInfo);
            _device.DebugMessageReceived -= Device_DebugMessageReceived;
            _debugMessageDataList.Clear();
        }
    }

    /// <summary>
    /// May run while the dump method reads the list, hence the lock.
    /// </summary>
    private void Device_DebugMessageReceived(object sender, DebugMessageReceivedEventArgs e)
    {
        lock (_debugMessagesLock)
        {
            _debugMessageDataList.Add(e.Data);
        }
    }

    private readonly object _imuDataListLock = new();

    private void Device_ImuChanged(object sender, ImuDataEventArgs e)
    {
        lock (_imuDataListLock)
        {
            _imuDataList.Add(e.ImuData);
        }
    }

    private readonly object _debugMessagesLock = new();

    /// <summary>
    /// Keys are paths relative to the program data folder, for example "vrgsdk.log" or "old_logs\"
    /// followed by a file name; names whose file does not exist are skipped, so the result can be
    /// empty.
    /// </summary>
    private async Task<Dictionary<string, string[]>> GetRuntimeLogsAsync(CancellationToken cancellationToken)
    {
        var logsDictionary = new Dictionary<string, string[]>();

        var fileNames = new List<string>(3) { "vrgeyes.log", "vrgloader.log", "vrgsdk.log" };

        var oldLogsDir = Path.Combine(_programDataFolder, _oldLogsDirectoryName);
        if (Directory.Exists(oldLogsDir))
        {
            var files = Directory.GetFiles(oldLogsDir);
            foreach (var filePath in files)
            {
                var fileInfo = new FileInfo(filePath);
                fileNames.Add(Path.Combine(_oldLogsDirectoryName, fileInfo.Name));
            }
        }

        foreach (var name in fileNames)
        {
            var filePath = Path.Combine(_programDataFolder, name);
            if (File.Exists(filePath))
            {
                var lines = await File.ReadAllLinesAsync(filePath, cancellationToken);
                logsDictionary.Add(name, lines);
            }
        }

        return logsDictionary;
    }

    /// <summary>
    /// Only the cards reported by GetNvidiaGraphicCards are listed, each as its ToString text.
    /// </summary>
    private string[] GetGpuData(CancellationToken cancellationToken)
    {
        var gpus = _computerComponentInformationService.GetNvidiaGraphicCards(cancellationToken);
        return gpus.Select(gpu => gpu.ToString()).ToArray();
    }

    private LogDto[] GetApplicationLogs()
    {
        return _logsProvider.ReadAllLogs();
    }

    private string GetOperatingSystem()
    {
        // Registry-reported OS version followed by the runtime's version string in parentheses.
        return _systemRegistryService.GetOSVersion() + " (" + Environment.OSVersion.VersionString + ")";
    }

    private string[] GetLibrariesData()
    {
        var list = new List<string>();
        // These are the versions the executing assembly was built against, as recorded in its
        // references.
        foreach (var assembly in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
        {
            list.Add($"{assembly.Name} {assembly.Version}");
        }
        // The NVAPI wrapper DLL and the installer executable are not assembly references, so their
        // versions are added separately.
        list.Add(NvApiDllWrapper.DllFileName + " " + NvApiDllWrapper.GetDllVersion());
        list.Add("Installer.exe " + FileVersionInfo.GetVersionInfo(BaseInstaller.RenbeDexPath).FileVersion);
        return list.ToArray();
    }

    /// <summary>
    /// Logs whose name contains "Security" are skipped. An entry is kept when its source or its
    /// message contains "Display", matched case-sensitively, and only the message text is stored.
    /// </summary>
    private string[] GetDisplayPortEventLogEntries(CancellationToken cancellationToken)
    {
        var list = new List<string>();
        var eventLogs = System.Diagnostics.EventLog.GetEventLogs();

        foreach (var eventLog in eventLogs)
        {
            if (eventLog.Log.Contains("Security"))
                continue;

            // It can throw System.Security.SecurityException
            // because the process is not run as Administrator
            try
            {
                foreach (EventLogEntry entry in eventLog.Entries)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    if (entry.Source.Contains("Display"))
                    {
                        list.Add(entry.Message);
                    }
                    else if (entry.Message.Contains("Display"))
                    {
                        list.Add(entry.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Reading EventLog entry error");
            }
        }

        return list.ToArray();
    }

    private async Task<string> GetDeviceModelAsync()
    {
        // The hardware id from the version info response serves as the device model.
        VersionInfoResponse verinfoResponse = await _device.GetVersionInfoResponseAsync();
        return verinfoResponse.Hwid;
    }

    /// <summary>
    /// Queries run one after another, and the result holds ten name/value pairs in fixed order;
    /// direct mode becomes "True" or "False", and installer statuses use their enum names.
    /// </summary>
    private async Task<HMDSettings[]> GetHMDSettingsAsync()
    {
        var settings = new List<HMDSettings>();

        var isDirectModeEnabled = _displayDetector.GetDisplayDirectModeCapability() == DirectModeCapability.Enabled;
        var steamVrInstallationStatus = await _steamVRInstaller.QueryStatusAsync();
        var runtimeInstallationStatus = await _runtimeInstaller.QueryStatusAsync();
        var ipdResponse = await _device.GetIpdResponseAsync();
        var irbrightness = _device.IrBrightness.Value;
        var lcdResolutionResponse = await _device.GetLcdResolutionResponseAsync();
        var ledBrightnessResponse = await _device.GetLedBrightnessResponseAsync();
        var ledLogoResponse = await _device.GetLedLogoColorAsync();
        var ledPatternResponse = await _device.GetLedPatternResponseAsync();
        var screensaverResponse = await _device.GetScreensaverResponseAsync();


        settings.Add(new HMDSettings("DirectMode", isDirectModeEnabled.ToString()));
        settings.Add(new HMDSettings("OpenVR", steamVrInstallationStatus.Status.ToString()));
        settings.Add(new HMDSettings("Runtime", runtimeInstallationStatus.Status.ToString()));
        settings.Add(new HMDSettings("IPD", ipdResponse));
        settings.Add(new HMDSettings("IrBrightness", irbrightness));
        settings.Add(new HMDSettings("LCDResolution", lcdResolutionResponse));
        settings.Add(new HMDSettings("LEDBrightness", ledBrightnessResponse));
        settings.Add(new HMDSettings("LEDLogo", ledLogoResponse));
        settings.Add(new HMDSettings("LEDPattern", ledPatternResponse));
        settings.Add(new HMDSettings("Screensaver", screensaverResponse));

        return settings.ToArray();
    }

    /// <summary>
    /// A failing sensor test does not abort the dump; it is logged and SensorTest is serialized as
    /// null.
    /// </summary>
    private async Task<SensorTestResponseModel?> GetSensorTestDataAsync()
    {
        try
        {
            return await _device.TestSensorAsync();
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Error while getting sensor test response.");
        }

        return null;
    }

    private async Task<string> SaveToJsonAsync(string serialNumber, string data, CancellationToken cancellationToken)
    {
        // GetTempPath ends with a directory separator, so plain concatenation yields a valid file
        // path.
        var path = Path.GetTempPath();
        path += $"{serialNumber}_{_dateTimeProvider.LocalNow.ToString("yyyy_MMdd_HHmmss")}__dump.json";
        await File.WriteAllTextAsync(path, data, cancellationToken);
        return path;
    }

    private string ArchiveDiagnosticDump(string serialNumber, string jsonPath)
    {
        // Uses a different timestamp pattern than the temp JSON; the same base name is used for
        // the zip file and the JSON entry inside it.
        var entryName = $"{serialNumber}_diag_dump_{_dateTimeProvider.LocalNow.ToString("yyyy-MM-dd-HHmmss")}";
        var archivePath = Path.Combine(DocumentsFolder, entryName);

        try
        {
            Directory.CreateDirectory(DocumentsFolder);
            // Create mode fails when the file already exists, so two dumps for the same serial
            // within one second end in the wrapped exception below.
            using (ZipArchive archive = ZipFile.Open(archivePath + ".zip", ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(jsonPath, entryName + ".json");
            }

            // The temp JSON is deleted only after the archive was written; if archiving fails it
            // stays in the temp folder.
            File.Delete(jsonPath);
        }
        catch (Exception ex)
        {
            // Any failure while creating the folder, the zip or the entry, or deleting the temp
            // file, reaches the caller under this one message.
            throw new Exception("Error while archiving diagnostic dump.", ex);
        }

        // The returned path includes the ".zip" extension of the file written on disk.
        return archivePath + ".zip";
    }


    /// <summary>
    /// Collects every module key from every dictionary in Modules, whatever its current value, and
    /// requests enabled debug and console output at level 0 for all of them.
    /// </summary>
    private async Task EnableAllDebugModulesAsync(DebugResponse debugResponse)
    {
        var modules = new List<string>();
        foreach (var module in debugResponse.Modules)
        {
            foreach (var kv in module)
            {
                modules.Add(kv.Key);
            }
        }

        var request = new DebugRequest(true, true, 0, modules);

        await _device.UpdateDebugSettingsAsync(request);
    }

    /// <summary>
    /// Only modules whose value was true are re-enabled, and the original enabled flag, console
    /// flag and level are sent with them.
    /// </summary>
    private async Task RestoreDebugModulesAsync(DebugResponse response)
    {
        var modules = new List<string>();
        foreach (var module in response.Modules)
        {
            foreach (var kv in module)
            {
                if (kv.Value)
                {
                    modules.Add(kv.Key);
                }
            }
        }

        var request = new DebugRequest(response.Enabled, response.ConsoleEnabled, response.Level, modules);

        await _device.UpdateDebugSettingsAsync(request);
    }

}
