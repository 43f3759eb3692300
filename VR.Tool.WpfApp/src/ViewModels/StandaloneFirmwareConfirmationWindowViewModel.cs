/*
 * Backs a dialog that asks the user to confirm a firmware version. It compares the new version
 * with the current one to set three display flags. Both commands set Confirmed and then set
 * IsShown to false, which raises change notification, so the choice can be read once IsShown
 * changes.
 */
using System.Windows.Input;
using Selvelix.Common.Bindable;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.ViewModels
{
    public class StandaloneFirmwareConfirmationWindowViewModel  : BindableBase
    {
        private readonly FirmwareVersion _currentFirmwareVersion;
        private bool _isShown = true;

        public StandaloneFirmwareConfirmationWindowViewModel(FirmwareVersion newFirmwareVersion, FirmwareVersion currentFirmwareVersion)
        {
            _currentFirmwareVersion = currentFirmwareVersion;
            NewFirmwareVersion = newFirmwareVersion;
            CloseCommand = new RelayCommand(_ => Close(), () => true);
            ConfirmCommand = new RelayCommand(_ => Confirm(), () => true);
        }

        public ICommand CloseCommand { get; }
        public ICommand ConfirmCommand { get; }
        public FirmwareVersion NewFirmwareVersion { get; }

        /// <summary>
        /// CompareTo returns a result that is negative, zero or positive, so exactly one of these
        /// three flags is true for a given pair of versions.
        /// </summary>
        public bool IsOlderThanCurrent => NewFirmwareVersion.CompareTo(_currentFirmwareVersion) < 0;
        public bool IsSameAsCurrent => NewFirmwareVersion.CompareTo(_currentFirmwareVersion) == 0;
        public bool IsNewerThanCurrent => NewFirmwareVersion.CompareTo(_currentFirmwareVersion) > 0;

        /// <summary>
        /// Confirmed raises no notification and stays false until the confirm command runs.
        /// </summary>
        public bool Confirmed { get; private set; }
        
        public bool IsShown
        {
            get => _isShown;
            set => SetProperty(ref _isShown, value);
        }

        private void Confirm()
        {
            Confirmed = true;
            IsShown = false;
        }

        private void Close()
        {
            Confirmed = false;
            IsShown = false;
        }
    }
}
