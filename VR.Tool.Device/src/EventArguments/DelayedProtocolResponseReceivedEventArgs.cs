/*
 * Event arguments carrying a delayed protocol response as a settable raw string.
 */
namespace VR.Tool.Device.EventArguments;

public class DelayedProtocolResponseReceivedEventArgs : EventArgs
{
    public DelayedProtocolResponseReceivedEventArgs(string data)
    {
        Data = data;
    }

    public string Data { get; set; }
}
