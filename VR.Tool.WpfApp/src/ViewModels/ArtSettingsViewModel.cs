/*
 * Exposes the ART tracking registers (axes, body, port, merge), the current tracking register and
 * the local address register for binding, plus a list of local IP addresses. The registers are
 * read once from IRegisters in the constructor. The axes register is wrapped by the factory into a
 * localized enum view model. The IP list is filled from ISystemService at construction and
 * replaced whole whenever the service raises TrackingLocalIpsChanged.
 */
using System.Collections.ObjectModel;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.WpfApp.Extensions;

namespace VR.Tool.WpfApp.ViewModels;

public class ArtSettingsViewModel : ViewModelBase
{
    private readonly ISystemService? _systemService;
    private readonly TrackingRegister? _current;
    private readonly LocalizedEnumViewModel<TrackingArtAxes>? _axes;
    private readonly IIntegerRegister? _body;
    private readonly IIntegerRegister? _port;
    private readonly BoolRegister? _merge;
    private readonly IStringRegister? _localIp;
    private ObservableCollection<string>? _localIps;

    /// <summary>
    /// Leaves every member null and subscribes to nothing, so bindings against this instance see
    /// only nulls.
    /// </summary>
    public ArtSettingsViewModel()
    {
        _systemService = null;
        _current = null;
        _axes = null;
        _body = null;
        _port = null;
        _merge = null;
        _localIp = null;
        _localIps = null;
    }

    public ArtSettingsViewModel(IRegisters registers, ISystemService systemService,
        ILocalizedEnumViewModelFactory localizedEnumViewModelFactory)
    {
        _systemService = systemService!;
        _current = registers.Tracking.Current!;
        _axes = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(registers.Tracking.Art!.Axes!);
        _body = registers.Tracking.Art!.Body!;
        _port = registers.Tracking.Art!.Port!;
        _merge = registers.Tracking.Art!.Merge!;
        _localIp = registers.Tracking.LocalAddress;
        _localIps = new ObservableCollection<string>();

        // The event is subscribed before the first fill. Both paths assign through the LocalIps
        // setter, so bindings are notified either way.
        _systemService!.TrackingLocalIpsChanged += SystemService_TrackingLocalIpsChanged;

        InitializeLocalIps();
    }

    public TrackingRegister? Current => _current;
    public LocalizedEnumViewModel<TrackingArtAxes>? Axes => _axes;
    public IIntegerRegister? Body => _body;
    public IIntegerRegister? Port => _port;
    public BoolRegister? Merge => _merge;

    public IStringRegister? LocalIp => _localIp;

    /// <summary>
    /// Replaces the collection with a new copy of e.LocalIps rather than editing it in place, so
    /// bindings get a property change instead of collection-change events.
    /// </summary>
    private void SystemService_TrackingLocalIpsChanged(object? sender, LocalIpChangedEventArgs e)
    {
        LocalIps = new ObservableCollection<string>(e.LocalIps);
    }

    public ObservableCollection<string>? LocalIps
    {
        get => _localIps;
        set => SetProperty(ref _localIps, value);
    }

    private void InitializeLocalIps()
    {
        var ips = _systemService!.GetStatusTrackingLocalIps();

        LocalIps = new ObservableCollection<string>(ips);
    }
}
