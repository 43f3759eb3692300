/*
 * Exposes the device's MR master module version info and copies its serial number, hardware id,
 * firmware version and bootloader version to the clipboard as four lines.
 */
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using System.Text;
using System.Windows;
using System.Windows.Input;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public class QaMrModuleViewModel : ViewModelBase
    {
        #region Private Fields

        private readonly IDevice _device;

        #endregion Private Fields

        #region Constructor

        public QaMrModuleViewModel(IDevice device)
        {
            _device = device;

            CopyCommand = new RelayCommand(param => CopyToClipboard());
        }

        /// <summary>
        /// In this parameterless instance the property getter dereferences the null device, and
        /// CopyCommand stays null.
        /// </summary>
        public QaMrModuleViewModel()
        {
        }

        #endregion Constructor

        /// <summary>
        /// Reads through to the device on every access instead of storing the value object.
        /// </summary>
        public IDeviceValue<MrModuleVersionInfo?> MrMasterModuleVersionInfo { get => _device.MrMasterModuleVersionInfo; }

        public ICommand CopyCommand { get; }

        /// <summary>
        /// Copies nothing when the version info is null, so the clipboard keeps its previous
        /// content.
        /// </summary>
        private void CopyToClipboard()
        {
            if (MrMasterModuleVersionInfo.Value == null)
                return;

            var builder = new StringBuilder();
            builder.AppendLine(MrMasterModuleVersionInfo.Value.SerialNumber);
            builder.AppendLine(MrMasterModuleVersionInfo.Value.HardwareId);
            builder.AppendLine(MrMasterModuleVersionInfo.Value.FirmwareVersion.ToString());
            builder.AppendLine(MrMasterModuleVersionInfo.Value.BootloaderVersion.ToString());

            Clipboard.SetText(builder.ToString());
        }
    }
}
