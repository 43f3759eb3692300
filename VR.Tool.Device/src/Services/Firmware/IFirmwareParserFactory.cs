/*
 * Returns an IFirmwareParser chosen for a given FirmwareType value.
 */
namespace VR.Tool.Device.Services.Firmware;

public interface IFirmwareParserFactory
{
    IFirmwareParser CreateFirmwareParser(FirmwareType firmwareType);
}
