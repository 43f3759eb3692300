/*
 * Backs the Lighthouse tracking overview. It exposes the origin offset registers, ground
 * calibration, the Lighthouse merge, legacy input and motion cancellation flags, and the motion
 * cancellation tracker serial. It also holds four commands. The list of tracker ids starts from a
 * snapshot taken in the constructor. After that, it is replaced whenever the system service raises
 * `TrackingLighthouseTrackersChanged`. A refresh is requested either by the `RefreshIds` command
 * or by switching motion cancellation on. The result does not come back from that call; it arrives
 * through the event.
 */
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Helpers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.WpfApp.Constants;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels
{
    public class OverviewSettingsDorranixViewModel : ViewModelBase
    {
        private readonly ITranslationProvider _translationProvider;
        private readonly ISystemService _systemService;
        private readonly IDoubleRegister _originX;
        private readonly IDoubleRegister _originY;
        private readonly IDoubleRegister _originZ;
        private readonly IDoubleRegister _yaw;
        private readonly IBoolRegister _calibrateToGround;
        private readonly IBoolRegister _internalSensorMerge;
        private readonly IBoolRegister _legacyInput;
        private readonly IBoolRegister _motionCancellation;
        private readonly ICommand _refreshIds;
        private readonly IContext _context;
        private readonly IStringRegister _trackerId;
        /// <summary>
        /// This field is not readonly because the tracker event handler swaps in a whole new
        /// collection instead of editing this one. `SetProperty` in `TrackerIds` then tells
        /// bindings about the new instance.
        /// </summary>
        private ObservableCollection<string> _trackerIds;
        private ICommand _reset;
        private ICommand _resetPosition;
        private ICommand _calibratePosition;

        /// <summary>
        /// The parameterless constructor assigns nothing, so every register and command property
        /// returns null.
        /// </summary>
        public OverviewSettingsDorranixViewModel()
        {

        }

        public OverviewSettingsDorranixViewModel(ITranslationProvider translationProvider,
                                                IRegisters registers,
                                                IContext context,
                                                ISystemService systemService,
                                                ICommandFactory commandFactory)
        {
            _context = context;
            _translationProvider = translationProvider;

            _systemService = systemService;

            _originX = registers.Tracking.OriginOffset.X;
            _originY = registers.Tracking.OriginOffset.Y;
            _originZ = registers.Tracking.OriginOffset.Z;
            _yaw = registers.Tracking.OriginOffset.Yaw;

            _calibrateToGround = registers.Tracking.CalibrateToGround;

            _internalSensorMerge = registers.Tracking.Lighthouse.Merge;
            _motionCancellation = registers.Tracking.Lighthouse.MotionCancellation.Enabled;
            _legacyInput = registers.Tracking.Lighthouse.OpenVrLegacyInput;
            // The command parameter is ignored, and the can-execute delegate always returns true.
            _refreshIds = new RelayCommand(_ => OnRefreshIds(), () => true);
            // This snapshot is the only list the view model has until the first
            // `TrackingLighthouseTrackersChanged` event. That event is subscribed at the end of
            // the constructor.
            var trackerIds = _systemService.GetLighthouseTrackers();
            _trackerIds = new ObservableCollection<string>(trackerIds);
            _trackerId = registers.Tracking.Lighthouse.MotionCancellation.MocaTrackerSerial;

            _reset = new RelayCommand(_ => OnReset(), () => true);
            // `ResetPosition` and `CalibratePosition` come from `commandFactory` rather than being
            // plain `RelayCommand`s like `Reset` and `RefreshIds`. How they are enabled therefore
            // also depends on that factory.
            _resetPosition = commandFactory.CreateRuntimeRunningCommand(_ => OnResetPosition(), () => true);
            _calibratePosition = commandFactory.CreateRuntimeRunningCommand(_ => OnCalibratePosition(), () => true);

            _systemService.TrackingLighthouseTrackersChanged += SystemService_TrackingLighthouseTrackersChanged;
            _motionCancellation.ValueChanged += MotionCancellation_ValueChanged;
        }

        public IDoubleRegister OriginX => _originX;

        public IDoubleRegister OriginY => _originY;

        public IDoubleRegister OriginZ => _originZ;

        public IDoubleRegister Yaw => _yaw;

        public IBoolRegister CalibrateToGround => _calibrateToGround;

        public ICommand Reset => _reset;

        public ICommand ResetPosition => _resetPosition;

        public ICommand CalibratePosition => _calibratePosition;

        public IBoolRegister InternalSensorMerge => _internalSensorMerge;

        public IBoolRegister MotionCancellation => _motionCancellation;

        public IBoolRegister LegacyInput => _legacyInput;

        public ObservableCollection<string> TrackerIds
        {
            get => _trackerIds;
            set => SetProperty(ref _trackerIds, value);
        }

        public IStringRegister TrackerId => _trackerId;

        public ICommand RefreshIds => _refreshIds;

        /// <summary>
        /// `Reset` restores only the four origin offset registers. `CalibrateToGround`, the
        /// Lighthouse flags and the tracker serial keep their current values.
        /// </summary>
        private void OnReset()
        {
            RestoreDefaultValues();
        }

        private void RestoreDefaultValues()
        {
            OriginX.ResetToDefault();
            OriginY.ResetToDefault();
            OriginZ.ResetToDefault();
            Yaw.ResetToDefault();
        }

        private void OnResetPosition()
        {
            _systemService.ResetPosition();
        }

        private void OnCalibratePosition()
        {
            _systemService.RunPositionCalibration();
        }

        private void OnRefreshIds()
        {
            _systemService.RefreshLighthouseTrackers();
        }

        /// <summary>
        /// A refresh is requested only when motion cancellation turns on; turning it off leaves the
        /// tracker list as it is. The fresh list comes back through
        /// `SystemService_TrackingLighthouseTrackersChanged`, not from this call.
        /// </summary>
        private void MotionCancellation_ValueChanged(object? sender, EventArgs e)
        {
            if (_motionCancellation.Value)
            {
                _systemService.RefreshLighthouseTrackers();
            }
        }

        private void SystemService_TrackingLighthouseTrackersChanged(object? sender, TrackingLighthouseTrackersEventArgs e)
        {
            // The replacement goes through `_context.Invoke` rather than being set directly on the
            // event's thread. A new collection is built from `e.Trackers`, so the selected
            // `TrackerId` register keeps its value even if that serial is no longer listed.
            _context.Invoke(() => TrackerIds = new(e.Trackers));
        }
    }
}
