/*
 * Mutable four-component quaternion whose components default to zero.
 */
namespace VR.Tool.Device.Models;

public class Quaternion
{
    public float X { get; set; }

    public float Y { get; set; }

    public float Z { get; set; }

    public float W { get; set; }
}
