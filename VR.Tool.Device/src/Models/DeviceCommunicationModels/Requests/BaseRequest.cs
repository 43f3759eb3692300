namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

/// <summary>
/// BaseRequest defines a base class for all other Request classes.
/// </summary>
public abstract class BaseRequest
{
}
