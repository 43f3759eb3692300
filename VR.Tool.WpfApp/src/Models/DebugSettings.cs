/*
 * Debug output settings: switches for USB and console messages, a severity level, and a module
 * array that starts empty rather than null.
 */
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.Models
{
    public class DebugSettings
    {
        public bool UsbMessagesEnabled { get; set; }
        public bool ConsoleMessagesEnabled { get; set; }
        public DebugSeverity DebugSeverity { get; set; }

        public DebugModule[] Modules { get; set; } = new DebugModule[0];
    }
}
