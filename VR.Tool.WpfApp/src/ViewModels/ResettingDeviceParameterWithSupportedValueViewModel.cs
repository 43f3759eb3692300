/*
 * Extends the resetting wrapper with the parameter's list of supported values. The parameter is
 * kept again under its richer interface because the base class stores it in a private field. A
 * weak handler on its supported-values event raises PropertyChanged for SupportedValues and then
 * SupportedValuesChanged, so both bindings and event listeners see the new list.
 */
using System;
using Selvelix.WPF.Utils;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Providers;

namespace VR.Tool.WpfApp.ViewModels
{
    public class ResettingDeviceParameterWithSupportedValueViewModel<T> : ResettingDeviceParameterViewModel<T>,
        IResettingDeviceParameterWithSupportedValueViewModel<T>
    {
        private readonly IDeviceParameterWithSupportedValues<T> _deviceParameter;

        public ResettingDeviceParameterWithSupportedValueViewModel(IWaitForReconnectDialogProvider waitForReconnectDialogProvider,
            IPopupWindowProvider popupWindowProvider,
            IContext context,
            IDeviceParameterWithSupportedValues<T> deviceParameter,
            bool showConfirmationDialog)
            : base(waitForReconnectDialogProvider, popupWindowProvider, context, deviceParameter, showConfirmationDialog)
        {
            _deviceParameter = deviceParameter;
            _deviceParameter.RegisterSupportedValuesChangedWeakEventHandler(DeviceParameter_SupportedValuesChanged);
        }

        public event EventHandler SupportedValuesChanged;

        /// <summary>
        /// Read from the parameter on each access.
        /// </summary>
        public T[] SupportedValues => _deviceParameter.SupportedValues;

        private void DeviceParameter_SupportedValuesChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(SupportedValues));
            SupportedValuesChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
