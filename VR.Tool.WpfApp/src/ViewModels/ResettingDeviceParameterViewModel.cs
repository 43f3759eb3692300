/*
 * Wraps a device parameter so that a new value is written only after an optional yes/no
 * confirmation, and only inside a wait-for-reconnect dialog. Setting Value starts SetValueAsync
 * without awaiting it. A declined confirmation reverts the shown value to the device's value, and
 * a value equal to the device's skips the write. The cached _value is refreshed from the device
 * whenever the wrapped parameter raises its change event, and that event is forwarded as
 * ValueChanged.
 */
using System;
using Selvelix.Common;
using Selvelix.Common.Bindable;
using System.Threading.Tasks;
using Selvelix.WPF.Utils;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Providers;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Enums;

namespace VR.Tool.WpfApp.ViewModels
{
    public class ResettingDeviceParameterViewModel<T> : BindableBase, IDeviceParameter<T>
    {
        private readonly IWaitForReconnectDialogProvider _waitForReconnectDialogProvider;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly IContext _context;
        private readonly IDeviceParameter<T> _deviceParameter;
        /// <summary>
        /// When true, every set asks a yes/no question first; when false, confirmation is assumed.
        /// </summary>
        private readonly bool _showConfirmationDialog;

        private T _value;

        public ResettingDeviceParameterViewModel(IWaitForReconnectDialogProvider waitForReconnectDialogProvider,
            IPopupWindowProvider popupWindowProvider,
            IContext context,
            IDeviceParameter<T> deviceParameter,
            bool showConfirmationDialog)
        {
            _waitForReconnectDialogProvider = waitForReconnectDialogProvider;
            _popupWindowProvider = popupWindowProvider;
            _deviceParameter = deviceParameter;
            _context = context;
            // Seeded from the device so the first read needs no event.
            _value = _deviceParameter.Value;

            // Subscribes through the weak-handler extension rather than a plain += on the event.
            _deviceParameter.RegisterValueChangedWeakEventHandler(DeviceParameter_ValueChanged);

            _showConfirmationDialog = showConfirmationDialog;
        }

        public event EventHandler ValueChanged;

        public T Value
        {
            get => _value;
            set
            {
#pragma warning disable 4014
                // The property setter cannot await, so the unawaited-task warning is silenced. Any
                // exception stays on the discarded task.
                SetValueAsync(value);
#pragma warning restore 4014
            }
        }

        public async Task SetValueAsync(T value)
        {
            Guard.IsNotNullInContext(value, nameof(value));

            // Updated before the dialog, so the getter returns the chosen value while the question
            // is shown.
            _value = value;

            bool confirmed;
            if (_showConfirmationDialog)
            {
                confirmed = _popupWindowProvider.ShowDecisionAndGetResult(TranslationManager.Instance.Translate("ResettingDevice_ConfirmationDialog")
                       , PopupButtonType.No
                       , PopupButtonType.Yes,
                           TranslationManager.Instance.Translate("ResettingDevice_HeadsetRestart"));
            }
            else
            {
                confirmed = true;
            }

            if (!confirmed)
            {
                // The revert goes through the context's BeginInvoke and raises PropertyChanged for
                // Value, so the bound control returns to the device's value.
                _context.BeginInvoke(() =>
                {
                    SetProperty(ref _value, _deviceParameter.Value, nameof(Value));
                });

                return;
            }

            var deviceParameterValue = _deviceParameter.Value;

            // Uses the static object Equals. For example, choosing the value the device already
            // holds ends here without opening the reconnect dialog.
            var newValueSet = !Equals(deviceParameterValue, value);

            if (newValueSet)
            {
                await _waitForReconnectDialogProvider.WaitForReconnectAsync(() => SetValueCoreAsync(value));
            }
        }

        public void UpdateValue() => _deviceParameter.UpdateValue();

        private async Task SetValueCoreAsync(T value)
        {
            // The write runs on the thread pool while WaitForReconnectAsync awaits it.
            await Task.Run(() =>
            {
                _deviceParameter.Value = value;

                return value;
            });
        }

        private void DeviceParameter_ValueChanged(object sender, EventArgs e)
        {
            // ValueChanged is raised on every device notification, after the cached value is
            // refreshed.
            SetProperty(ref _value, _deviceParameter.Value, nameof(Value));
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

    }
}
