/*
 * Declares one read-only HeadsetType property for implementers to supply.
 */
using VR.Tool.Device.Enums;

namespace VR.Tool.Device.Providers;

public interface IHeadsetTypeProvider
{
    HeadsetType HeadsetType { get; }
}
