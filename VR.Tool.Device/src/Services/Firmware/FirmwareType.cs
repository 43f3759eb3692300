/*
 * Four firmware kinds; Unknown comes first, so default(FirmwareType) is Unknown.
 */
namespace VR.Tool.Device.Services.Firmware
{
    public enum FirmwareType
    {
        Unknown,
        Version1,
        Version2,
        Dorranix
    }
}
