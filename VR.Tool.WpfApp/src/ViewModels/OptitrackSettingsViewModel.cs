/*
 * Exposes the OptiTrack tracking registers to a view for binding. The constructor takes the
 * registers from `IRegisters.Tracking` and builds two option lists. One is the connection type
 * choices, each pairing a translated label with a bool. The other is the list of local addresses,
 * seeded from the `LocalAddress` register.
 */
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using System.Collections.ObjectModel;
using VR.Tool.Core.Models.Registers;

namespace VR.Tool.WpfApp.ViewModels
{
    public class OptitrackSettingsViewModel : ViewModelBase
    {
        private readonly TrackingRegister _current;
        private readonly BoolRegister _connectionType;
        private readonly BoolRegister _internalSensorMerge;
        private readonly IStringRegister _ipAddress;
        private readonly IIntegerRegister _bodyId;
        private readonly StringRegister _localIp;
        private readonly ObservableCollection<string> _localIps = [];
        private readonly ObservableCollection<TextValueViewModel<bool>> _connectionTypes = [];

        /// <summary>
        /// The parameterless constructor assigns no register, so every register property returns
        /// null; only the two empty collections are created.
        /// </summary>
        public OptitrackSettingsViewModel()
        {
        }

        public OptitrackSettingsViewModel(IRegisters registers)
        {
            _current = registers.Tracking.Current;

            _connectionType = registers.Tracking.OptiTrack.Cast;
            _internalSensorMerge = registers.Tracking.OptiTrack.Merge;
            _ipAddress = registers.Tracking.OptiTrack.Address;
            _bodyId = registers.Tracking.OptiTrack.Id;
            // Each option pairs a translated label with the bool stored in the `Cast` register:
            // false goes with the multicast key and true with the singlecast key. The order of
            // these two `Add` calls sets the list order.
            _connectionTypes.Add(new TextValueViewModel<bool>(TranslationManager.Instance.Translate("Optitrack_ConnectionType_Multicast"), false));
            _connectionTypes.Add(new TextValueViewModel<bool>(TranslationManager.Instance.Translate("Optitrack_ConnectionType_Singlecast"), true));


            _localIp = registers.Tracking.LocalAddress;
            // The list holds exactly one entry, the value `LocalAddress` had at construction, and
            // nothing in this class adds to it later.
            _localIps.Add(_localIp.Value);
        }

        public BoolRegister InternalSensorMerge => _internalSensorMerge;

        public ObservableCollection<string> LocalIps => _localIps;

        public StringRegister LocalIp => _localIp;
        
        public IStringRegister IpAddress => _ipAddress;

        public IIntegerRegister BodyId => _bodyId;

        public BoolRegister ConnectionType => _connectionType;

        public ObservableCollection<TextValueViewModel<bool>> ConnectionTypes => _connectionTypes;

        public TrackingRegister Current => _current;
    }
}
