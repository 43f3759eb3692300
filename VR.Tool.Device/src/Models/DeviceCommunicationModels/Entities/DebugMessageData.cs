/*
 * Wraps one message string, which is set at construction and can be changed later.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

public class DebugMessageData
{
    public DebugMessageData(string message)
    {
        this.Message = message;
    }

    public string Message { get; set; }
}
