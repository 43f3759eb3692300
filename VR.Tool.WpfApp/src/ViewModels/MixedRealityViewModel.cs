/*
 * Keeps the mixed reality tab enabled or disabled depending on the connected device type, and it
 * re-checks whenever the device's opened state changes.
 */
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;

namespace VR.Tool.WpfApp.ViewModels;

public class MixedRealityViewModel : ViewModelBase, IDisablesTab
{    
    private readonly IDevice _device;
    private bool _isTabEnabled;

    public MixedRealityViewModel()
    {
    }    

    public MixedRealityViewModel(IDevice device)
    {
        _device = device;
        device.OpenedStateChanged += Device_OpenedStateChanged;
    }

    public bool IsTabEnabled
    {
        get => _isTabEnabled;
        set => SetProperty(ref _isTabEnabled, value);
    }    

    private void Device_OpenedStateChanged(object? sender, DeviceStateEventArgs e)
    {
        if (_device.IsOpened)
        {
            var deviceType = _device.DeviceType.Value;
            // The tab is disabled for the four listed device types and enabled for every other
            // type. On close nothing is set, so the last value stays.
            IsTabEnabled = deviceType is not (DeviceType.DorranixClassic or DeviceType.DorranixClassicPSF or DeviceType.DorranixClassicCustom or DeviceType.DorranixOthers);
        }
    }
}
