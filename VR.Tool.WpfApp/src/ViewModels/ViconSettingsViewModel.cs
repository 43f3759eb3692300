/*
 * Exposes the Vicon tracking registers to bindings by picking them out of the register tree once,
 * in the constructor that takes registers. The properties return the stored register objects
 * themselves, and the parameterless constructor leaves them all null.
 */
using System.Collections.ObjectModel;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Models.Registers;

namespace VR.Tool.WpfApp.ViewModels;

public class ViconSettingsViewModel : ViewModelBase
{
    private readonly TrackingRegister? _current;
    private readonly StringRegister? _bodyName;
    private readonly BoolRegister? _internalSensorMerge;
    private readonly StringRegister? _ipAddress;
    private readonly StringRegister? _localIp;
    private readonly ObservableCollection<string> _localIps = [];

    public ViconSettingsViewModel()
    {
    }

    public ViconSettingsViewModel(IRegisters registers)
    {
        _current = registers.Tracking.Current;

        _ipAddress = registers.Tracking.Vicon.Address;
        _bodyName = registers.Tracking.Vicon.BodyName;
        _localIp = registers.Tracking.LocalAddress;

        _internalSensorMerge = registers.Tracking.Vicon.Merge;

        // LocalIps starts with one entry, the local address value at the time of construction;
        // this class adds nothing later and does not follow changes to that register.
        _localIps.Add(_localIp.Value!);
    }

    public BoolRegister? InternalSensorMerge => _internalSensorMerge;

    public ObservableCollection<string> LocalIps => _localIps;

    public StringRegister? IpAddress => _ipAddress;

    public StringRegister? LocalIp => _localIp;

    public StringRegister? BodyName => _bodyName;

    public TrackingRegister? Current => _current;
}
