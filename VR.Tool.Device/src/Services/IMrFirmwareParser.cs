/*
 * Reads an MrFirmwareHeader out of a raw firmware byte array.
 */
namespace VR.Tool.Device.Services;

public interface IMrFirmwareParser
{
    MrFirmwareHeader Parse(byte[] firmwareData);
}
