/*
 * Exposes whether the full-tool tab is enabled, copying the device's opened state each time that
 * state changes.
 */
using VR.Tool.Core.Interfaces;

namespace VR.Tool.WpfApp.ViewModels;

public class FullToolViewModel : Selvelix.WPF.Utils.ViewModels.ViewModelBase, IDisablesTab
{
    private readonly VR.Tool.Core.Interfaces.IDevice _device;
    /// <summary>
    /// Starts false, so the tab stays disabled until the first opened-state event arrives.
    /// </summary>
    private bool _isTabEnabled = false;

    public FullToolViewModel(IDevice device)
    {
        _device = device;
        _device.OpenedStateChanged += (sender, e) => IsTabEnabled = _device.IsOpened;
    }
    public bool IsTabEnabled
    {
        get => _isTabEnabled;
        set => SetProperty(ref _isTabEnabled, value);
    }
}
