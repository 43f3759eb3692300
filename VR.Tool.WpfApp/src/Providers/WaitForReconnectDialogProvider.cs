using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using Selvelix.Common.Threading.Tasks;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.Providers
{
    public class WaitForReconnectDialogProvider : IWaitForReconnectDialogProvider
    {
        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly IContext _dispatcherContext;
        private ManualAwaiter _disconnectAwaiter;
        private ManualAwaiter _connectAwaiter;
        private bool _isWaiting;
        private readonly object _waitLock = new object();

        /// <summary>
        /// Signals, that we can start to run timeout for the waiting for reconnect popup window.
        /// </summary>
        /// <remarks>
        /// The timeout delay is started only after the action has been run.
        /// The delay runs on a background thread, because the main thread MUST NOT BE LOCKED or it dead locks all the events from the usb.
        /// </remarks>
        private readonly AutoResetEvent _startDisconnectTimeoutAutoResetEvent = new AutoResetEvent(false);

        public WaitForReconnectDialogProvider(IDevice device, IPopupWindowProvider popupWindowProvider, IContext dispatcherContext)
        {
            _device = device;
            _popupWindowProvider = popupWindowProvider;
            _dispatcherContext = dispatcherContext;
            _device.OpenedStateChanged += Device_OpenedStateChanged;
        }

        public async Task WaitForReconnectAsync(Func<Task> actionTask)
        {
            lock (_waitLock)
            {
                if (_isWaiting)
                {
                    throw new InvalidOperationException("Already waiting to reconnect. Cannot show waiting window twice.");
                }
                _isWaiting = true;
            }

            try
            {
                // The disconnect wait starts before the action, so a disconnect that happens while
                // the action is still running is caught. Its 10 s timeout does not start counting
                // until the event is set below.
                var disconnectedTask = WaitToDisconnectAsync(_disconnectTimeout);
                try
                {
                    await actionTask();
                }
                finally
                {
                    // This releases the timeout thread for the disconnect wait. The 10 s is measured
                    // from here, not from the start of the action.
                    _startDisconnectTimeoutAutoResetEvent.Set();
                }

                // The popup is UI, so it is shown through the dispatcher context.
                _dispatcherContext.Invoke(() =>
                {
                    _popupWindowProvider.ShowWaiting(
                        TranslationManager.Instance.Translate("WaitingToReconnect_Message"),
                        true,
                        null,
                        100,
                        true);
                });

                // False means the 10 s ran out before the headset reported itself closed. In that
                // case the reconnect wait is skipped.
                var disconnected = await disconnectedTask;
                if (!disconnected) //timeout
                {
                    _dispatcherContext.Invoke(() =>
                    {
                        _popupWindowProvider.ShowErrorAndWaitForClose(
                            TranslationManager.Instance.Translate("WaitingToDisconnect_Failed_Message"),
                            VR.Tool.Common.Enums.PopupButtonType.Ok,
                            true);
                    });
                    return;
                }

                // The connect awaiter is only created now, after the disconnect. Only an open
                // event from this point on counts as a reconnect.
                var connected = await WaitToConnectAsync(_connectTimeout);
                if (!connected) //timeout
                {
                    _dispatcherContext.Invoke(() =>
                    {
                        _popupWindowProvider.ShowErrorAndWaitForClose(
                            TranslationManager.Instance.Translate("WaitingToReconnect_Failed_Message"),
                            VR.Tool.Common.Enums.PopupButtonType.Ok,
                            true);
                    });
                }
            }
            finally
            {
                // This runs even if the action throws, so the popup closes and a later call is not
                // rejected as already waiting.
                await _dispatcherContext.Invoke(async () =>
                {
                    await _popupWindowProvider.CloseWaitingAsync();
                    _isWaiting = false;
                });
            }
        }

        /// <summary>
        /// In the worst case the total wait is the action time plus 10 s to disconnect plus 30 s to
        /// reconnect.
        /// </summary>
        private static readonly TimeSpan _disconnectTimeout = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan _connectTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// State changes that arrive while no wait is active are ignored, because the awaiter
        /// fields are null then.
        /// </summary>
        private void Device_OpenedStateChanged(object sender, EventArgs e)
        {
            if (_device.IsOpened)
            {
                _connectAwaiter?.ContinueAsync();
            }
            else
            {
                _disconnectAwaiter?.ContinueAsync();
            }
        }

        private Task CreateAndRunAwaiter(out ManualAwaiter awaiter)
        {
            awaiter = new ManualAwaiter();
            return awaiter.WaitAsync(TimeSpan.Zero); //we don't need to await because we want to wait for multiple awaiters/timeouts and there we await
        }

        /// <summary>
        /// Completes when either the awaiter task or the timeout finishes, whichever comes first. A
        /// given event delays the timeout start until that event is set.
        /// </summary>
        private async Task WaitForAwaiterAsync(
            Task awaiterTask,
            TimeSpan timeout,
            AutoResetEvent startTimeoutAutoResetEvent = null)
        {
            var timeoutTask = Task.Run(() =>
            {
                startTimeoutAutoResetEvent?.WaitOne();
                Task.Delay(timeout).GetAwaiter().GetResult(); //it is not reliable to await asynchronously because the delay is executed too quickly
            });
            await Task.WhenAny(awaiterTask, timeoutTask);
        }

        private async Task<bool> WaitToDisconnectAsync(TimeSpan timeout)
        {
            var awaiterTask = CreateAndRunAwaiter(out var awaiter);
            _disconnectAwaiter = awaiter;
            try
            {
                await WaitForAwaiterAsync(awaiterTask, timeout, _startDisconnectTimeoutAutoResetEvent);
                // True only if the awaiter task finished, meaning the device event came in. False
                // means the timeout won.
                return awaiterTask.IsCompleted;
            }
            finally
            {
                // The field is cleared before disposing, so later state changes are no longer
                // forwarded to a disposed awaiter. A wait left over from a failed action clears
                // only its own awaiter, not the one of a newer call.
                if (_disconnectAwaiter == awaiter)
                {
                    _disconnectAwaiter = null;
                }
                awaiter.Dispose();
            }
        }

        private async Task<bool> WaitToConnectAsync(TimeSpan timeout)
        {
            try
            {
                var awaiterTask = CreateAndRunAwaiter(out var awaiter);
                _connectAwaiter = awaiter;
                await WaitForAwaiterAsync(awaiterTask, timeout);
                return awaiterTask.IsCompleted;
            }
            finally
            {
                var awaiter = _connectAwaiter;
                _connectAwaiter = null;
                awaiter?.Dispose();
            }
        }
    }
}
