/*
 * Tracks whether the device reports IR brightness support and exposes left and right brightness
 * parameters with a command that updates both. The device's IR brightness value drives support:
 * its change event recomputes IsIrBrightnessSupported, which gates the update command.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common.Bindable;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using System;
using System.Windows.Input;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public class QaIrBrightnessViewModel : BindableBase
    {
        #region Private Fields

        private readonly ILogger<QaIrBrightnessViewModel> _logger;
        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupWindowProvider;

        private uint? _irBrightnessLeft;
        private uint? _irBrightnessRight;
        private bool _isIrBrightnessSupported = false;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// In this parameterless instance the device, parameters and command stay null.
        /// </summary>
        public QaIrBrightnessViewModel()
        {
        }

        public QaIrBrightnessViewModel(
            ILogger<QaIrBrightnessViewModel> logger,
            IDevice device,
            IPopupWindowProvider popupWindowProvider)
        {
            _logger = logger;
            _device = device;
            _popupWindowProvider = popupWindowProvider;

            // Subscribed before anything else so support state tracks the device; the current
            // value is read once here so an already loaded support state is picked up.
            _device.IrBrightness.ValueChanged += IrBrightness_ValueChanged;
            IrBrightness_ValueChanged(_device.IrBrightness, EventArgs.Empty);

            IrBrightnessLeft = _device.IrBrightnessLeft;
            IrBrightnessRight = _device.IrBrightnessRight;

            // The can-execute check reads IsIrBrightnessSupported, so the command stays disabled
            // until the device reports support.
            UpdateIrBrightnessCommand = new RelayCommand(_ => OnUpdateIrBrightness(), () => IsIrBrightnessSupported);
        }

        #endregion Constructor

        #region Public Properties

        public bool IsIrBrightnessSupported
        {
            get => _isIrBrightnessSupported;
            set => SetProperty(ref _isIrBrightnessSupported, value);
        }

        public IDeviceParameter<uint> IrBrightnessLeft { get; init; }

        public IDeviceParameter<uint> IrBrightnessRight { get; init; }

        public ICommand UpdateIrBrightnessCommand { get; init; }
        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Updates the left parameter before the right one; if the left call throws, the right one
        /// is not reached.
        /// </summary>
        private void OnUpdateIrBrightness()
        {
            IrBrightnessLeft.UpdateValue();
            IrBrightnessRight.UpdateValue();
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Ignores sender and arguments and re-reads the device's value, which lets the constructor
        /// call it with empty arguments. A null value and a false IsSupported both count as
        /// unsupported.
        /// </summary>
        private void IrBrightness_ValueChanged(object? sender, EventArgs e)
        {
            var irBrightness = _device.IrBrightness;
            IsIrBrightnessSupported = irBrightness.Value?.IsSupported is true;
        }

        #endregion Event Handlers
    }
}
