/*
 * Explicit, non-contiguous codes with Imu = -1; the default 0 is Lighthouse, not None = 1.
 */
namespace VR.Tool.Core.Enums;

public enum TrackingType
{
    Imu = -1,
    Lighthouse = 0,
    None = 1,
    Art = 2,
    Optitrack = 4,
    Gamepad = 9,
    Vicon = 10,
    Polhemus = 16,
    External = 127
}
