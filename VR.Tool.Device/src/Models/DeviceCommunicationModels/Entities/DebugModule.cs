namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

/// <summary>
/// A firmware debug module by name and whether its messages are enabled.
/// </summary>
public class DebugModule
{
    public bool Enabled { get; set; }

    public string Name { get; set; }
}
