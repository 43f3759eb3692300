/*
 * Event arguments wrapping one DebugMessageData payload, which handlers may replace through its
 * public setter.
 */
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.EventArguments
{
    public class DebugMessageReceivedEventArgs : EventArgs
    {
        public DebugMessageReceivedEventArgs(DebugMessageData data)
        {
            Data = data;
        }

        public DebugMessageData Data { get; set; }
    }
}
