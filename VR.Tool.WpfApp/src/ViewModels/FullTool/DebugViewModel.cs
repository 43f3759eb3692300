/*
 * Backs a debug page: a table of debug log lines pushed by the device, plus the device's debug
 * settings (USB and console output, severity, per-module switches). Incoming text is parsed into
 * DebugLogRecord items and shown through a view filtered by four search strings; the table can be
 * cleared or written to a text file. Each device open reads its settings and module list; with
 * RememberSettings on, settings are kept in memory per serial number at close and reapplied at the
 * next open. Settings also round-trip through a JSON file, and a severity change, a module update
 * or a loaded file sends a debug request to the device.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Windows.Data;
using System.Windows.Input;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Attributes;
using VR.Tool.Common.Providers;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Models;
using VR.Tool.WpfApp.ValueConverters.Vrg;
using IDevice = VR.Tool.Core.Interfaces.IDevice;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public partial class DebugViewModel : ViewModelBase
{
    private readonly IDevice _device;
    private readonly IDeviceConnectionService _deviceConnectionService;
    private readonly IContext _context;
    private readonly IPopupWindowProvider _popupProvider;
    /// <summary>
    /// Guard Modules and DebugMessages; they are registered with WPF in the constructor, so code
    /// changing these collections must hold the matching lock.
    /// </summary>
    private readonly object _modulesLock = new();
    private readonly object _messagesLock = new();
    private bool _usbMessagesEnabled;
    private ObservableCollection<DebugModule> _modules = new();
    private DebugSeverity _debugSeverity;
    private ObservableCollection<DebugLogRecord> _debugMessages = new();
    private bool _consoleMessagesEnabled;
    private ICollectionView _filteredModules;
    private string _modulesSearch = string.Empty;
    private string _timeSearch = string.Empty;
    private string _levelSearch = string.Empty;
    private string _tagSearch = string.Empty;
    private DebugModulesEnableState _modulesEnableState;
    private bool _rememberSettings;
    private ICollectionView _filteredMessages;
    private string _messageSearch = string.Empty;
    private bool _isScrollLockEnabled = false;
    /// <summary>
    /// Settings kept per device serial number while the program runs; written on device close and
    /// read on the next open, both only when RememberSettings is on.
    /// </summary>
    private Dictionary<string, DebugSettings> _debugSettings = new();

    /// <summary>
    /// Creates an instance with no device or services attached: no events are subscribed, and the
    /// commands and filtered views stay null.
    /// </summary>
    public DebugViewModel()
    {
        _modulesSearch = null;
    }

    public DebugViewModel(
        IDevice device,
        IDeviceConnectionService deviceConnectionService,
        IContext context,
        IPopupWindowProvider popupProvider)
    {
        _device = device;
        _deviceConnectionService = deviceConnectionService;
        _context = context;
        _popupProvider = popupProvider;

        // Lets WPF bindings accept collection changes raised from other threads, provided each
        // change is made while holding the matching lock.
        BindingOperations.EnableCollectionSynchronization(Modules, _modulesLock);
        BindingOperations.EnableCollectionSynchronization(DebugMessages, _messagesLock);

        // Modules are only filled here when the device reports it is opened; each open replaces
        // the previous contents of Modules.
        _device.OpenedStateChanged += Device_OpenedStateChangedAsync;
        _deviceConnectionService.DeviceClosed += DeviceConnectionService_DeviceClosed;

        // The filter hides rows in the default view without removing records from DebugMessages.
        _filteredMessages = CollectionViewSource.GetDefaultView(DebugMessages);
        _filteredMessages.Filter = MessageFilter;

        _device.DebugMessageReceived += Device_DebugMessageRecieved;

        // UpdateDebugSettingsAsync handles its own errors, so this command needs no try/catch.
        UpdateDebugSettingsCommand = new RelayCommand(_ => { UpdateDebugSettingsAsync(); });
        UpdateModulesCommand = new RelayCommand(_ => { UpdateModules(); });
        SaveDebugSettingsCommand = new RelayCommand(_ =>
        {
            try
            {
                SaveDebugSettings();
            }
            catch (Exception ex)
            {
                _popupProvider.ShowErrorAndWaitForClose(ex.Message);
            }
        });
        LoadDebugSettingsCommand = new RelayCommand(_ => LoadDebugSettingsAsync());
        _filteredModules = CollectionViewSource.GetDefaultView(Modules);
        _filteredModules.Filter = ModulesFilter;
        ClearTableCommand = new RelayCommand(_ => ClearTable());
        // SaveToFileAsync returns void and does its work synchronously, so file errors are caught
        // here and shown as a popup.
        SaveToFileCommand = new RelayCommand(_ =>
        {
            try
            {
                SaveToFileAsync();
            }
            catch (Exception ex)
            {
                _popupProvider.ShowErrorAndWaitForClose(ex.Message);
            }
        });
    }

    public ObservableCollection<DebugLogRecord> DebugMessages
    {
        get => _debugMessages;
        set => SetProperty(ref _debugMessages, value);
    }

    public ICollectionView FilteredMessages => _filteredMessages;
    public ICommand UpdateDebugSettingsCommand { get; }
    public ICommand UpdateModulesCommand { get; }
    public ICommand SaveDebugSettingsCommand { get; }
    public ICommand LoadDebugSettingsCommand { get; }
    public ICommand ClearTableCommand { get; }
    public ICommand SaveToFileCommand { get; }

    /// <summary>
    /// Each search setter refreshes the view, re-running MessageFilter over every record.
    /// </summary>
    public string TimeSearch
    {
        get => _timeSearch;
        set
        {
            SetProperty(ref _timeSearch, value);
            _filteredMessages.Refresh();
        }
    }

    public string LevelSearch
    {
        get => _levelSearch;
        set
        {
            SetProperty(ref _levelSearch, value);
            _filteredMessages.Refresh();
        }
    }

    public bool UsbMessagesEnabled
    {
        get => _usbMessagesEnabled;
        set => SetProperty(ref _usbMessagesEnabled, value);
    }

    public string TagSearch
    {
        get => _tagSearch;
        set
        {
            SetProperty(ref _tagSearch, value);
            _filteredMessages.Refresh();
        }
    }

    public bool ConsoleMessagesEnabled
    {
        get => _consoleMessagesEnabled;
        set => SetProperty(ref _consoleMessagesEnabled, value);
    }

    public DebugSeverity DebugSeverity
    {
        get => _debugSeverity;
        set
        {
            SetProperty(ref _debugSeverity, value);
            // The request is sent on every assignment, even when the value is unchanged, including
            // assignments from ApplySettings and the device-open handler.
            UpdateDebugSettingsAsync();
        }
    }

    public ObservableCollection<DebugModule> Modules
    {
        get => _modules;
        set => SetProperty(ref _modules, value);
    }

    public ICollectionView FilteredModules
    {
        get => _filteredModules;
        set => SetProperty(ref _filteredModules, value);
    }

    public string ModulesSearch => _modulesSearch;

    /// <summary>
    /// Computed from Modules and not stored, so code that changes modules must raise its change
    /// notification. An empty Modules gives AllEnabled, since All is true for no items.
    /// </summary>
    public DebugModulesEnableState ModulesEnableState
    {
        get
        {
            if (Modules.All(m => m.Enabled))
            {
                return DebugModulesEnableState.AllEnabled;
            }

            if (Modules.All(m => !m.Enabled))
            {
                return DebugModulesEnableState.AllDisabled;
            }

            return DebugModulesEnableState.SomeEnabled;
        }
    }

    public DebugSeverity[] DebugSeverityList => Enum.GetValues<DebugSeverity>();

    public bool RememberSettings
    {
        get => _rememberSettings;
        set => SetProperty(ref _rememberSettings, value);
    }

    /// <summary>
    /// Shows a record only if all four searches match as case-insensitive substrings; an empty
    /// search matches anything. Example: TagSearch "us" with LevelSearch "warn" keeps a Warning
    /// record tagged "USB" and hides an Info one. Items that are not DebugLogRecord are hidden.
    /// </summary>
    private bool MessageFilter(object item)
    {
        var message = item as DebugLogRecord;

        if (message is null)
        {
            return false;
        }

        // Time is matched against the converter's display text, not against raw microseconds.
        var timeString =
            (string)new TimespanToStringConverter().Convert(message.Time, typeof(string), null, CultureInfo.CurrentCulture);

        return timeString.Contains(TimeSearch, StringComparison.CurrentCultureIgnoreCase)
               && message.Level.ToString().Contains(LevelSearch, StringComparison.CurrentCultureIgnoreCase)
               && message.Tag.Contains(TagSearch, StringComparison.CurrentCultureIgnoreCase)
               && message.Message.Contains(MessageSearch, StringComparison.CurrentCultureIgnoreCase);
    }

    public string MessageSearch
    {
        get => _messageSearch;
        set
        {
            SetProperty(ref _messageSearch, value);
            _filteredMessages.Refresh();
        }
    }

    public bool IsScrollLockEnabled
    {
        get => _isScrollLockEnabled;
        set => SetProperty(ref _isScrollLockEnabled, value);
    }

    /// <summary>
    /// Runs on the thread that raises the event; the lock makes the Add valid under the WPF
    /// synchronization. If parsing throws, the exception goes back to the event raiser and no
    /// record is added.
    /// </summary>
    private void Device_DebugMessageRecieved(object sender, DebugMessageReceivedEventArgs e)
    {
        var record = ParseDebugMessage(e.Data.Message);
        lock (_messagesLock)
        {
            DebugMessages.Add(record);
        }
    }

    /// <summary>
    /// After the prefix, expects two characters, decimal microseconds up to the first '[', the
    /// level up to the first ']', one character, the tag up to the first ':', then ": " and the
    /// body. Each delimiter is the first one found, so only the body may contain '[', ']' or ':'.
    /// Example: "[DEBUG]  1500[WARN] usb: link up" gives 1.5 ms, Warning, "usb", "link up".
    /// </summary>
    [InfinitusTool("AsyncDebugResponse constructor")]
    private DebugLogRecord ParseDebugMessage(string message)
    {
        // Drops as many characters as "[DEBUG]" has, without checking what they are.
        message = message.Remove(0, "[DEBUG]".Length);
        var timeEndIndex = message.IndexOf('[');
        var debugLevelEndIndex = message.IndexOf(']');
        var sourceEndIndex = message.IndexOf(':');

        // long.Parse throws if the span is not a number; a missing '[', ']' or ':' gives index -1
        // and an out-of-range Substring.
        var us = long.Parse(message.Substring(2, timeEndIndex - 2));
        var time = TimeSpan.FromMicroseconds(us);
        var level = message.Substring(timeEndIndex + 1, debugLevelEndIndex - timeEndIndex - 1);
        var debugLevel = GetDebugSeverity(level);
        var source = message.Substring(debugLevelEndIndex + 2, sourceEndIndex - debugLevelEndIndex - 2);
        var msgBody = message.Substring(sourceEndIndex + 2, message.Length - sourceEndIndex - 2);

        return new DebugLogRecord(time, debugLevel, source, msgBody);
    }

    /// <summary>
    /// Maps the device's level words case-sensitively; any other text throws, which aborts the
    /// parse of that message.
    /// </summary>
    private DebugSeverity GetDebugSeverity(string level)
    {
        var debugSeverity = level switch
        {
            "TRACE" => DebugSeverity.Trace,
            "DEBUG" => DebugSeverity.Debug,
            "INFO" => DebugSeverity.Info,
            "WARN" => DebugSeverity.Warning,
            "ERROR" => DebugSeverity.Error,
            _ => throw new ArgumentException($"{level} is not defined in {typeof(DebugSeverity)}")
        };

        return debugSeverity;
    }

    private void SaveToFileAsync()
    {
        var dialog = new Microsoft.Win32.SaveFileDialog
        {
            FileName = TranslationManager.Instance.Translate(nameof(Localization.Resources.FullToolDebug_FileName)),
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            Filter = TranslationManager.Instance.Translate(nameof(Localization.Resources.FullToolDebug_FileFilter))
        };
        if (dialog.ShowDialog() == false)
        {
            return;
        }

        var filename = dialog.FileName;

        var writeCounter = 0;
        var stringBuilder = new System.Text.StringBuilder();

        // Removed first because every write below only appends.
        if (File.Exists(filename))
        {
            File.Delete(filename);
        }

        // Copied under the lock so messages arriving during the write cannot change the list being
        // enumerated; they are left out of this file.
        List<DebugLogRecord> snapshot;
        lock (_messagesLock)
        {
            snapshot = DebugMessages.ToList();
        }

        foreach (var message in snapshot)
        {
            stringBuilder.AppendLine(SerializeDebugMessage(message));

            writeCounter++;
            // The count is checked after incrementing, so lines flush every 201 records: 450
            // records are written as 201, 201 and 48.
            if (writeCounter > 200)
            {
                File.AppendAllText(filename, stringBuilder.ToString());
                stringBuilder.Clear();
                writeCounter = 0;
            }
        }

        // Writes the remainder; with no records it still creates an empty file.
        File.AppendAllText(filename, stringBuilder.ToString());
    }

    /// <summary>
    /// async void: a failed device call is shown as an error popup, and callers never wait for
    /// the update.
    /// </summary>
    private async void UpdateDebugSettingsAsync()
    {
        try
        {
            // CreateRequest is inside the try, so its errors also end in the popup.
            var request = CreateRequest();

            await _device.UpdateDebugSettingsAsync(request);
        }
        catch (Exception ex)
        {
            _popupProvider.ShowErrorAndWaitForClose(ex.Message);
        }
    }

    private void ClearTable()
    {
        lock (_messagesLock)
        {
            DebugMessages.Clear();
        }
    }

    private string SerializeDebugMessage(DebugLogRecord record)
    {
        var timestamp = (string)new TimespanToStringConverter()
            .Convert(record.Time, typeof(string), null, CultureInfo.CurrentCulture);

        // Levels are written as enum names such as Warning, not the device words such as WARN.
        return $"[{timestamp}] [{record.Level}] [{record.Tag}]: [{record.Message}]";
    }

    /// <summary>
    /// Writes the current bound values as JSON, replacing any file of that name; errors reach the
    /// command's popup.
    /// </summary>
    private void SaveDebugSettings()
    {
        var dialog = new Microsoft.Win32.SaveFileDialog
        {
            FileName = TranslationManager.Instance.Translate(nameof(Localization.Resources.FullToolDebug_SettingsFileName)),
            Filter = TranslationManager.Instance.Translate(nameof(Localization.Resources.FullToolDebug_SettingsFilter)),
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
        };

        if (dialog.ShowDialog() == false)
        {
            return;
        }

        var fileName = dialog.FileName;

        var settings = CreateDebugSettings();
        var serializedSettings = JsonSerializer.Serialize(settings);

        File.WriteAllText(fileName, serializedSettings);
    }

    /// <summary>
    /// Sends the loaded settings to the device first and takes them into the bound values only if
    /// that send succeeds; ApplySettings then sends again through the DebugSeverity setter with a
    /// request from CreateRequest. Errors here show a message box instead of the popup.
    /// </summary>
    private async void LoadDebugSettingsAsync()
    {
        var fileDialog = new Microsoft.Win32.OpenFileDialog
        {
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            Filter = TranslationManager.Instance.Translate(nameof(Localization.Resources.FullToolDebug_SettingsFilter))
        };

        var result = fileDialog.ShowDialog();

        if (result.HasValue && result.Value)
        {
            var fileContent = File.ReadAllText(fileDialog.FileName);

            try
            {
                var settings = JsonSerializer.Deserialize<DebugSettings>(fileContent);
                // Deserialize returns null for a file holding the JSON literal null.
                if (settings is null)
                {
                    _popupProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate(nameof(Localization.Resources.FullToolDebug_UnableToLoadSettings)));
                    return;
                }

                var request = CreateRequestFromSettings(settings);
                await _device.UpdateDebugSettingsAsync(request);

                ApplySettings(settings);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(TranslationManager.Instance.Translate(
                    nameof(Localization.Resources.FullToolDebug_UnableToLoadSettings)) + " \n " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Runs on every opened-state change but returns at once on close. The device's modules come as
    /// groups of name/flag pairs, flattened into Modules in order.
    /// </summary>
    [InfinitusTool("DebugResponse.setParsedModules")]
    private async void Device_OpenedStateChangedAsync(object sender, DeviceStateEventArgs e)
    {
        if (!_device.IsOpened)
        {
            return;
        }

        // Awaited before taking the lock, since C# does not allow an await inside a lock.
        var debugResponse = await _device.GetDebugResponseAsync();

        lock (_modulesLock)
        {
            Modules.Clear();
            foreach (var module in debugResponse.Modules)
            {
                foreach (var kv in module)
                {
                    Modules.Add(new()
                    {
                        Name = kv.Key,
                        Enabled = kv.Value,
                    });
                }
            }
        }

        OnPropertyChanged(nameof(ModulesEnableState));

        // With RememberSettings on, only a stored entry for this serial number changes the bound
        // values; without one they keep what they held before the open.
        if (RememberSettings)
        {
            if (_debugSettings.TryGetValue(_device.SerialNumber.Value, out var settings))
            {
                ApplySettings(settings);
            }
        }
        else
        {
            // These two are set before DebugSeverity because its setter sends a request built from
            // all three back to the device.
            UsbMessagesEnabled = debugResponse.Enabled;
            ConsoleMessagesEnabled = debugResponse.ConsoleEnabled;
            // The device's integer level is cast straight to DebugSeverity, and CreateRequest
            // casts it back, so both sides must share the enum's numbering.
            DebugSeverity = (DebugSeverity)debugResponse.Level;
        }
    }
    
    /// <summary>
    /// Keeps the closing device's settings in memory, replacing any earlier entry for the same
    /// serial number.
    /// </summary>
    private void DeviceConnectionService_DeviceClosed(object sender, DeviceEventArgs e)
    {
        if (!_rememberSettings)
        {
            return;
        }
        
        _debugSettings[e.SerialNumber] = CreateDebugSettings();
    }

    /// <summary>
    /// Takes saved settings into the bound values. Modules are matched by name, and a module the
    /// settings do not name keeps its state. DebugSeverity is assigned last, so the send it makes
    /// carries everything else.
    /// </summary>
    private void ApplySettings(DebugSettings settings)
    {
        // Saved names that no current module has are ignored; if a saved name repeats, the first
        // entry wins.
        for (var i = 0; i < Modules.Count; i++)
        {
            var savedModule = settings.Modules.FirstOrDefault(m => m.Name == Modules[i].Name);
            if (savedModule != null)
            {
                // Replaced rather than changed, because DebugModule raises no change notification.
                Modules[i] = new DebugModule { Name = savedModule.Name, Enabled = savedModule.Enabled };
            }
        }

        OnPropertyChanged(nameof(ModulesEnableState));
        UsbMessagesEnabled = settings.UsbMessagesEnabled;
        ConsoleMessagesEnabled = settings.ConsoleMessagesEnabled;
        DebugSeverity = settings.DebugSeverity;
    }

    private DebugRequest CreateRequest()
    {
        // Built from the bound values, so callers set those first.
        return new DebugRequest(UsbMessagesEnabled, ConsoleMessagesEnabled, (int)DebugSeverity, Modules);
    }

    private DebugRequest CreateRequestFromSettings(DebugSettings settings)
    {
        // Only enabled modules are named; disabled ones are left out of the request.
        return new DebugRequest
        {
            Enabled = settings.UsbMessagesEnabled,
            ConsoleEnabled = settings.ConsoleMessagesEnabled,
            Level = (int)settings.DebugSeverity,
            Modules = settings.Modules.Where(m => m.Enabled).Select(m => m.Name).ToList(),
        };
    }

    /// <summary>
    /// ToArray makes a new array, but it holds the same module objects as Modules, so changing a
    /// module's Enabled in place shows in these settings until Modules is refilled.
    /// </summary>
    private DebugSettings CreateDebugSettings()
    {
        return new DebugSettings
        {
            UsbMessagesEnabled = _usbMessagesEnabled,
            ConsoleMessagesEnabled = _consoleMessagesEnabled,
            DebugSeverity = _debugSeverity,
            Modules = _modules.ToArray(),
        };
    }

    private bool ModulesFilter(object item)
    {
        var module = item as DebugModule;

        if (module is null)
        {
            return false;
        }

        // ModulesSearch has no setter, so with the device constructor it stays empty and every
        // module passes.
        return module.Name.Contains(ModulesSearch, StringComparison.CurrentCultureIgnoreCase);
    }

    private void UpdateModules()
    {
        // The send is not awaited, so ModulesEnableState is re-read before the device answers; a
        // failed send still shows its popup later.
        UpdateDebugSettingsAsync();
        OnPropertyChanged(nameof(ModulesEnableState));
    }
}
