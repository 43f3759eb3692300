/*
 * Picks the firmware parser for a firmware type: Version1, Version2 and Dorranix each get a new
 * parser instance on every call, and any other value throws FirmwareFormatException.
 */
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Services.Firmware.Parsers;

namespace VR.Tool.Device.Services.Firmware;

public class FirmwareParserFactory : IFirmwareParserFactory
{
    public IFirmwareParser CreateFirmwareParser(FirmwareType firmwareType)
    {
        return firmwareType switch
        {
            FirmwareType.Version1 => new FirmwareParserV1(),
            FirmwareType.Version2 => new FirmwareParserV2(),
            FirmwareType.Dorranix => new FirmwareParserDorranix(),
            _ => throw new FirmwareFormatException($"Unknown firmware type {firmwareType}.")
        };
    }
}
