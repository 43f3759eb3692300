/*
 * Distinguishes the two device kinds an executor can target: Ipdcam or Hmd.
 */
namespace VR.Tool.Core.Executors.Enums;

public enum DeviceType
{
    Ipdcam,
    Hmd
}
