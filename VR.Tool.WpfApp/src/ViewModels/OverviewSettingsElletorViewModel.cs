/*
 * Backs the general tracking overview. It shares the origin offset registers, ground calibration,
 * the reset and the position commands with the Lighthouse overview, but adds a tracking type
 * selector. The selector is a localized enum view model built over the register held by
 * `Tracking.Current`. Nothing here subscribes to events, so all live state stays in the registers
 * themselves.
 */
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using System.Windows;
using System.Windows.Input;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Helpers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.WpfApp.Constants;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels
{
    public class OverviewSettingsElletorViewModel : ViewModelBase
    {
        private readonly ITranslationProvider _translationProvider;
        private readonly ISystemService _systemService;
        private IDoubleRegister _originX;
        private IDoubleRegister _originY;
        private IDoubleRegister _originZ;
        private IDoubleRegister _yaw;
        private BoolRegister _calibrateToGround;
        private LocalizedEnumViewModel<TrackingType> _trackings;
        private ICommand _reset;
        private ICommand _resetPosition;
        private ICommand _calibratePosition;

        /// <summary>
        /// The parameterless constructor assigns nothing, so every property returns null.
        /// </summary>
        public OverviewSettingsElletorViewModel()
        {

        }

        public OverviewSettingsElletorViewModel(ITranslationProvider translationProvider,
                                            IRegisters registers,
                                            ISystemService systemService,
                                            ILocalizedEnumViewModelFactory localizedEnumViewModelFactory,
                                            ICommandFactory commandFactory)
        {
            _translationProvider = translationProvider;

            _systemService = systemService;

            _originX = registers.Tracking.OriginOffset.X;
            _originY = registers.Tracking.OriginOffset.Y;
            _originZ = registers.Tracking.OriginOffset.Z;
            _yaw = registers.Tracking.OriginOffset.Yaw;

            _calibrateToGround = registers.Tracking.CalibrateToGround;

            // The factory wraps the enum register inside `Tracking.Current`. This is the same
            // `TrackingRegister` source that the OptiTrack and Polhemus view models expose as
            // `Current`. A selection made here is therefore written to that register.
            _trackings = localizedEnumViewModelFactory.GetLocalizedEnumViewModel<TrackingType>(registers.Tracking.Current.Register);
 

            _reset = new RelayCommand(_ => OnReset(), () => true);
            // These two commands come from `commandFactory`, while `Reset` is a plain
            // `RelayCommand`. How they are enabled therefore also depends on that factory.
            _resetPosition = commandFactory.CreateRuntimeRunningCommand(_ => OnResetPosition(), () => true);
            _calibratePosition = commandFactory.CreateRuntimeRunningCommand(_ => OnCalibratePosition(), () => true);
        }

        public IDoubleRegister OriginX => _originX;

        public IDoubleRegister OriginY => _originY;

        public IDoubleRegister OriginZ => _originZ;

        public IDoubleRegister Yaw => _yaw;

        public BoolRegister CalibrateToGround => _calibrateToGround;

        /// <summary>
        /// The constructor assigns the field directly, so no change notification is raised at
        /// construction. Only a later set through this property notifies bindings.
        /// </summary>
        public LocalizedEnumViewModel<TrackingType> Trackings
        {
            get => _trackings;
            set => SetProperty(ref _trackings, value);
        }

        public ICommand Reset => _reset;

        public ICommand ResetPosition => _resetPosition;

        public ICommand CalibratePosition => _calibratePosition;

        private void OnReset()
        {
            RestoreDefaultValues();
        }

        /// <summary>
        /// Only X, Y, Z and Yaw return to their defaults; `CalibrateToGround` and the selected
        /// tracking type are left untouched.
        /// </summary>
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
    }
}
