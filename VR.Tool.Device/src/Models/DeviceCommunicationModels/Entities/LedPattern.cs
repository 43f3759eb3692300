/*
 * Declares an empty internal class with no members.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

internal class LedPattern
{
}
