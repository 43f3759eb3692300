/*
 * Exposes the device's IMU parameters for binding, plus two commands that step the deadzone by 0.1
 * within 0 to 10.
 */
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using System.Windows.Input;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public class QaImuViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// These set the step and the bounds for the deadzone commands, and both bounds are
        /// inclusive.
        /// </summary>
        private const double _imuDeadzoneChange = 0.1;
        private const double _imuDeadzoneMinimumValue = 0d;
        private const double _imuDeadzoneMaximumValue = 10d;
        private readonly IDevice _device;

        #endregion Private Fields

        #region Constructor

        public QaImuViewModel()
        {
        }

        public QaImuViewModel(IDevice device)
        {
            _device = device;

            IsImuEnabled = _device.IsImuEnabled;
            MultiImuStatus = _device.MultiImuStatus;
            BiasCompensation = _device.BiasCompensation;
            ImuDeadzone = _device.ImuDeadzone;

            IncreaseImuDeadzoneCommand = new RelayCommand(p => OnChangeImuDeadzoneValue(_imuDeadzoneChange));
            DecreaseImuDeadzoneCommand = new RelayCommand(p => OnChangeImuDeadzoneValue(-_imuDeadzoneChange));
        }

        #endregion Constructor

        #region Public Properties

        public IDeviceValue<VR.Tool.Device.Models.MultiImuStatus> MultiImuStatus { get; init; }
        public IDeviceParameter<bool> IsImuEnabled { get; init; }
        public IDeviceParameter<bool> BiasCompensation { get; init; }
        public IDeviceParameter<double> ImuDeadzone { get; init; }
        public ICommand IncreaseImuDeadzoneCommand { get; init; }
        public ICommand DecreaseImuDeadzoneCommand { get; init; }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Adds the signed step and writes the result only if it stays within the bounds; a result
        /// outside them is dropped, not clamped. Example: at 9.95 an increase gives 10.05, so the
        /// value stays 9.95 and stepping can't reach 10. Repeated 0.1 steps also pick up binary
        /// rounding, e.g. 0.1+0.1+0.1 yields 0.30000000000000004.
        /// </summary>
        private void OnChangeImuDeadzoneValue(double change)
        {
            var newValue = ImuDeadzone.Value + change;
            if (newValue >= _imuDeadzoneMinimumValue && newValue <= _imuDeadzoneMaximumValue)
            {
                ImuDeadzone.Value = newValue;
            }
        }

        #endregion Private Methods
    }
}
