/*
 * Screensaver states numbered from one, so zero matches no named member.
 */
namespace VR.Tool.Device.Enums
{
    public enum ScreensaverStateType
    {
        ScreenOff = 1,
        Sleep,
        Hibernate
    }
}
