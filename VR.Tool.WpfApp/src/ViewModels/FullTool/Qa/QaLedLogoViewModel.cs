/*
 * Exposes the device's LED logo enabled flag and colour, a brush built from that colour for
 * display, and a command that picks a new colour through a popup. A change on the colour parameter
 * raises a property change for the brush, so bindings to the brush read it again.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common.Bindable;
using Selvelix.WPF.Utils.Commands;
using System;
using System.Windows.Input;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Helpers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Providers;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public class QaLedLogoViewModel : BindableBase
    {
        #region Private Fields

        private readonly ILogger<QaLedLogoViewModel> _logger;
        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupWindowProvider;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// In this parameterless instance the device, parameters and popup provider stay null.
        /// </summary>
        public QaLedLogoViewModel()
        {
        }

        public QaLedLogoViewModel(
            ILogger<QaLedLogoViewModel> logger,
            IDevice device,
            IDisplayDetector displayDetector,
            IInstallerService installerService,
            IPopupWindowProvider popupWindowProvider,
            IWaitForReconnectDialogProvider waitForReconnectDialogProvider,
            IResettingDeviceParameterFactory resettingDeviceParameterFactory)
        {
            _logger = logger;
            _device = device;
            _popupWindowProvider = popupWindowProvider;

            IsLedLogoEnabled = _device.IsLedLogoEnabled;

            LedLogoColor = _device.LedLogoColor;
            LedLogoColor.RegisterValueChangedWeakEventHandler(LedLogoColor_RegisterValueChanged);

            SetLedLogoColorCommand = new RelayCommand(_ => OnSetLedLogoColor());
        }

        #endregion Constructor

        #region Public Properties

        public IDeviceParameter<bool> IsLedLogoEnabled { get; init; }

        public IDeviceParameter<System.Drawing.Color> LedLogoColor { get; init; }

        /// <summary>
        /// A new brush is built from the current colour on every read, converted by the
        /// ToWindowsMediaColor extension, so there is no cached brush to keep in sync.
        /// </summary>
        public System.Windows.Media.SolidColorBrush LedLogoColorBrush
        {
            get => new System.Windows.Media.SolidColorBrush(LedLogoColor.Value.ToWindowsMediaColor());
        }

        public ICommand SetLedLogoColorCommand { get; init; }

        #endregion Public Properties

        /// <summary>
        /// Needed because LedLogoColorBrush has no backing field, so nothing else announces that it
        /// changed.
        /// </summary>
        private void LedLogoColor_RegisterValueChanged(object? sender, EventArgs e) => OnPropertyChanged(nameof(LedLogoColorBrush));

        #region Private Methods

        /// <summary>
        /// Opens the colour picker seeded with the current colour. A null result means no choice
        /// was made and the colour is left as it is; otherwise the choice is written to the
        /// parameter's Value.
        /// </summary>
        private void OnSetLedLogoColor()
        {
            var result = _popupWindowProvider.ShowColorPickerAndGetResult(LedLogoColor.Value);
            if (result.HasValue)
            {
                LedLogoColor.Value = result.Value;
            }
        }

        #endregion Private Methods
    }
}
