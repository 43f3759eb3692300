/*
 * Exposes the lighthouse tracking registers for binding and keeps the list of tracker serials
 * current. The list is read once in the constructor, and after that the service's
 * TrackingLighthouseTrackersChanged event replaces it. A refresh is requested either through
 * RefreshIds or whenever motion cancellation is switched on.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Services;

namespace VR.Tool.WpfApp.ViewModels
{
    public class LighthouseSettingsViewModel : ViewModelBase
    {
        private readonly TrackingRegister _current;
        private readonly BoolRegister _internalSensorMerge;
        private readonly IBoolRegister _motionCancellation;
        private readonly BoolRegister _legacyInput;
        private readonly ICommand _refreshIds;
        private readonly IContext _context;
        private readonly ISystemService _systemService;
        private readonly IStringRegister _trackerId;

        private ObservableCollection<string> _trackerIds = new ObservableCollection<string>();

        public LighthouseSettingsViewModel(IRegisters registers, ISystemService systemService, IContext context)
        {
            _systemService = systemService;
            _context = context;
            _current = registers.Tracking.Current;
            _internalSensorMerge = registers.Tracking.Lighthouse.Merge;
            _motionCancellation = registers.Tracking.Lighthouse.MotionCancellation.Enabled;
            _motionCancellation.ValueChanged += MotionCancellation_ValueChanged;
            _legacyInput = registers.Tracking.Lighthouse.OpenVrLegacyInput;
            // With null as the second argument, RelayCommand lets the command always run.
            _refreshIds = new RelayCommand(_ => _systemService.RefreshLighthouseTrackers(), null);
            _trackerId = registers.Tracking.Lighthouse.MotionCancellation.MocaTrackerSerial;
            _systemService.TrackingLighthouseTrackersChanged += SystemService_TrackingLighthouseTrackersChanged;
            FillTrackerIds();
        }

        /// <summary>
        /// Leaves every dependency null and subscribes to no events.
        /// </summary>
        internal LighthouseSettingsViewModel()
        {
            _context = null!;
            _current = null!;
            _internalSensorMerge = null!;
            _motionCancellation = null!;
            _legacyInput = null!;
            _refreshIds = null!;
            _trackerIds = null!;
            _trackerId = null!;
            _systemService = null!;
        }

        public TrackingRegister Current => _current;

        public BoolRegister InternalSensorMerge => _internalSensorMerge;

        public IBoolRegister MotionCancellation => _motionCancellation;

        public BoolRegister LegacyInput => _legacyInput;

        public ObservableCollection<string> TrackerIds
        {
            get => _trackerIds;
            set => SetProperty(ref _trackerIds, value);
        }
        public IStringRegister TrackerId => _trackerId; 

        public ICommand RefreshIds => _refreshIds;

        /// <summary>
        /// Writes the field directly, bypassing SetProperty, so no change notification is raised;
        /// it is called only from the constructor.
        /// </summary>
        private void FillTrackerIds()
        {
            // By its type the array may hold null entries, and they are copied into the collection
            // unchanged.
            string?[] ids = _systemService.GetLighthouseTrackers();
            _trackerIds = new ObservableCollection<string>(ids);
        }

        private void SystemService_TrackingLighthouseTrackersChanged(object? sender, TrackingLighthouseTrackersEventArgs e)
        {
            // The new list arrives with the service's event; Invoke runs the assignment through
            // the context, and the setter raises the notification for the replaced collection.
            _context.Invoke(() => TrackerIds = new ObservableCollection<string>(e.Trackers));
        }

        private void MotionCancellation_ValueChanged(object sender, System.EventArgs e)
        {
            // Only switching the register on asks for a refresh, and switching it off does nothing
            // here; the new serials come back later through TrackingLighthouseTrackersChanged, not
            // from this call.
            if (_motionCancellation.Value)
            {
                _systemService.RefreshLighthouseTrackers();
            }
        }
    }
}
