/*
 * An internal request whose only field is an optional Timeout.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

internal class ResetRequest : BaseRequest
{
    /// <summary>
    /// Has no JsonPropertyName, so its JSON key comes from the property name and the serializer's
    /// naming settings.
    /// </summary>
    public int? Timeout { get; set; }
}
