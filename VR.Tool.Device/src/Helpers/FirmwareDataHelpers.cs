/*
 * Classifies a firmware image by its first four bytes, read as an unsigned integer in the
 * platform's byte order and compared against each parser's magic value; anything unmatched gives
 * Unknown.
 */
using VR.Tool.Device.Services.Firmware;
using VR.Tool.Device.Services.Firmware.Parsers;

namespace VR.Tool.Device.Helpers
{
    public static class FirmwareDataHelpers
    {
        public static FirmwareType GetFirmwareType(byte[] data)
        {
            // Data shorter than four bytes makes AsSpan throw before any comparison.
            uint fileSpec = BitConverter.ToUInt32(data.AsSpan(0, 4));

            return fileSpec switch
            {
                FirmwareParserDorranix.Magic => FirmwareType.Dorranix,
                FirmwareParserV2.Magic => FirmwareType.Version2,
                FirmwareParserV1.Magic => FirmwareType.Version1,
                _ => FirmwareType.Unknown,
            };
        }
    }
}
