/*
 * Mutable IMU sample holding a firmware timestamp, an orientation quaternion, an OS timestamp, a
 * sequence number and a delay.
 */
namespace VR.Tool.Device.Models;

public class ImuData
{
    public uint TimeFw { get; set; }

    public Quaternion Rotation { get; set; } = new();

    public long TimeOs { get; set; }

    public uint SeqNum { get; set; }

    public uint DelayUs { get; set; }
}
