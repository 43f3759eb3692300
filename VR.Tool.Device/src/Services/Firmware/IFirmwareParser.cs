/*
 * Turns a raw firmware byte array into a Firmware model object.
 */
namespace VR.Tool.Device.Services.Firmware;

public interface IFirmwareParser
{
    VR.Tool.Device.Models.Device.Firmware Parse(byte[] firmwareData);
}
