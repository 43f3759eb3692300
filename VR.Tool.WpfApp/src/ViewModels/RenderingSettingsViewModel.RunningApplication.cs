/*
 * Holds the running application snapshot and the runtime-running flag for
 * `RenderingSettingsViewModel`. The constructor in the main part sets both fields directly.
 * `SystemService_NotificationProcessInfoChanged` then replaces them together through these
 * setters.
 */
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Models;
using VR.Tool.Core.Services;
using VR.Tool.Device.EventArguments;

namespace VR.Tool.WpfApp.ViewModels
{
    public partial class RenderingSettingsViewModel
    {
        /// <summary>
        /// This field is written directly at construction, so bindings see the first value without
        /// a change notification; later values pass through `SetProperty`.
        /// </summary>
        private RunningApplicationInfo _runningApplication;
        private bool _isRuntimeRunning;

        public RunningApplicationInfo RunningApplication
        {
            get => _runningApplication;
            set => SetProperty(ref _runningApplication, value);
        }

        /// <summary>
        /// Public setter, but only process notifications set it.
        /// </summary>
        public bool IsRuntimeRunning
        {
            get => _isRuntimeRunning;
            set
            {
                SetProperty(ref _isRuntimeRunning, value);
            }
        }
    }
}
