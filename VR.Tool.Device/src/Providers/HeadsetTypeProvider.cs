/*
 * Supplies a headset type that is fixed at construction through IHeadsetTypeProvider, and nothing
 * changes it afterward.
 */
using VR.Tool.Device.Enums;

namespace VR.Tool.Device.Providers;

public sealed class HeadsetTypeProvider : IHeadsetTypeProvider
{
    public HeadsetTypeProvider(HeadsetType headsetType)
    {
        HeadsetType = headsetType;
    }

    public HeadsetType HeadsetType { get; }
}
