/*
 * Names the tracking systems that installer calls accept, numbered 0 to 4 in listed order.
 */
namespace VR.Tool.Installer.Enums
{
    public enum TrackingSystemType { SteamVR, Art, Optitrack, Vicon, Polhemus }
}
