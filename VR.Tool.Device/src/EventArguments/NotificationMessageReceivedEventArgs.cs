/*
 * Event arguments carrying a notification message string with a public setter.
 */
namespace VR.Tool.Device.EventArguments;

public class NotificationMessageReceivedEventArgs : EventArgs
{
    public NotificationMessageReceivedEventArgs(string message)
    {
        Message = message;
    }

    public string Message { get; set; }
}
