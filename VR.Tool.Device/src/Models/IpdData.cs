/*
 * Immutable interpupillary distance readings for each eye, in raw units and in meters, plus a
 * focus value.
 */
namespace VR.Tool.Device.Models;

public class IpdData(uint leftIpd, uint rightIpd, uint focus, float leftIpdMeters, float rightIpdMeters)
{
    public uint LeftIpd { get; } = leftIpd;

    public uint RightIpd { get; } = rightIpd;

    public uint Focus { get; } = focus;

    public float LeftIpdMeters { get; } = leftIpdMeters;

    public float RightIpdMeters { get; } = rightIpdMeters;
}
