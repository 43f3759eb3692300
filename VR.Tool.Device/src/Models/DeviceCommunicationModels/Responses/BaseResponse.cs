/*
 * Empty abstract base: it adds no members, so deriving from it only supplies a common type.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public abstract class BaseResponse
    {
    }
}
