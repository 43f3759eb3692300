/*
 * Holds the broadcast settings a view binds to: a hardware id, a module version, lens type and
 * resolution choices, exposure, gain, bitrate, target port and a running flag. The constructor
 * seeds all of these with fixed defaults. Lens type and resolution are stored as selected indexes
 * into fixed string lists, but the bitrate is stored as a value taken from its list.
 * StartBroadcast only flips IsBroadcastRunning, so the same command acts as both start and stop.
 */
using System.Collections.ObjectModel;
using Selvelix.WPF.Utils.Extensions;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ViewModels;

public class BroadcastSettingsViewModel : ViewModelBase
{
    private string _hwId;
    private string _moduleVersion;
    /// <summary>
    /// Index into _lensTypes, left at its default 0, so the first entry is selected at start.
    /// </summary>
    private int _lensTypeSelectedIndex;
    /// <summary>
    /// Index into _resolutions, also left at 0, so the first resolution string is selected at
    /// start.
    /// </summary>
    private int _resolutionsSelectedIndex;
    private int _exposure;
    private int _gain;
    /// <summary>
    /// Holds a bitrate value from _bitrates, not an index; the constructor sets 40, which matches
    /// the first list entry.
    /// </summary>
    private int _selectedBitrate;
    private int _targetPort;
    private bool _isBroadcastRunning;
    private ObservableCollection<string> _lensTypes;
    private ObservableCollection<string> _resolutions;
    private ObservableCollection<int> _bitrates;
    private ICommand _startBroadcast;

    public BroadcastSettingsViewModel()
    {
        // Fixed identifier string; nothing here reads it from a device.
        _hwId = "ARcam_3BFF8E6E";
        _lensTypes = new ObservableCollection<string>() { "YO1", "YO2", "YO3" };
        _resolutions = new ObservableCollection<string>() { "3864x2192@45", "3864x2192@30", "2232x2192@75" };
        _bitrates = new ObservableCollection<int>() { 40, 20, 10, 5, 1 };
        // Can-execute always returns true, so the command is never disabled.
        _startBroadcast = new RelayCommand(
            _ => { OnStartBroadcast(); },
            () => true);
        _moduleVersion = "3.0";
        _exposure = 10000;
        _gain = 5000;
        _selectedBitrate = 40;
        _targetPort = 554;
    }

    public string HwId
    {
        get => _hwId;
        set
        {
            // The result of SetProperty is checked, but the setter does nothing more in either
            // case; every property below has this same shape.
            if (!SetProperty(ref _hwId, value))
            {
                return;
            }
        }
    }

    public string ModuleVersion
    {
        get => _moduleVersion;
        set
        {
            if (!SetProperty(ref _moduleVersion, value))
            {
                return;
            }
        }
    }

    public int LensTypeSelectedIndex
    {
        get => _lensTypeSelectedIndex;
        set
        {
            if (!SetProperty(ref _lensTypeSelectedIndex, value))
            {
                return;
            }
        }
    }

    public int ResolutionsSelectedIndex
    {
        get => _resolutionsSelectedIndex;
        set
        {
            if (!SetProperty(ref _resolutionsSelectedIndex, value))
            {
                return;
            }
        }
    }

    public int Exposure
    {
        get => _exposure;
        set
        {
            if (!SetProperty(ref _exposure, value))
            {
                return;
            }
        }
    }

    public int Gain
    {
        get => _gain;
        set
        {
            if (!SetProperty(ref _gain, value))
            {
                return;
            }
        }
    }

    public int SelectedBitrate
    {
        get => _selectedBitrate;
        set
        {
            if (!SetProperty(ref _selectedBitrate, value))
            {
                return;
            }
        }
    }

    public int TargetPort
    {
        get => _targetPort;
        set
        {
            if (!SetProperty(ref _targetPort, value))
            {
                return;
            }
        }
    }

    public bool IsBroadcastRunning
    {
        get => _isBroadcastRunning;
        set
        {
            if (!SetProperty(ref _isBroadcastRunning, value))
            {
                return;
            }
        }
    }

    public ObservableCollection<string> LensTypes
    {
        get => _lensTypes;
        set
        {
            if (!SetProperty(ref _lensTypes, value))
            {
                return;
            }
        }
    }

    public ObservableCollection<string> Resolutions
    {
        get => _resolutions;
        set
        {
            if (!SetProperty(ref _resolutions, value))
            {
                return;
            }
        }
    }

    public ObservableCollection<int> Bitrates
    {
        get => _bitrates;
        set
        {
            if (!SetProperty(ref _bitrates, value))
            {
                return;
            }
        }
    }

    public ICommand StartBroadcast
    {
        get => _startBroadcast;
        set
        {
            if (!SetProperty(ref _startBroadcast, value))
            {
                return;
            }
        }
    }

    /// <summary>
    /// Flips rather than sets: false becomes true on the first call and true becomes false on the
    /// second.
    /// </summary>
    private void OnStartBroadcast()
    {
        IsBroadcastRunning = !IsBroadcastRunning;
    }
}
