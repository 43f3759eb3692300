/*
 * Event data carrying the running application's info through a settable property.
 */
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Services;

public class NotificationProcessInfoChangedEventArgs : EventArgs
{
    public RunningApplicationInfo ApplicationInfo { get; set; }
}
