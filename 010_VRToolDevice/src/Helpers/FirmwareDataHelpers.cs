using VR.Tool.Device.Services.Firmware;

namespace VR.Tool.Device.Helpers
{
    public static class FirmwareDataHelpers
    {
        /// <summary>
        /// Reads the first four bytes in the machine's byte order and checks them against known
        /// signatures. Data shorter than four bytes throws.
        /// </summary>
        public static FirmwareType GetFirmwareType(byte[] data)
        {
            uint fileSpec = BitConverter.ToUInt32(data.AsSpan(0, 4));

            return fileSpec switch
            {
                2808950311u => FirmwareType.Dorranix,
                3927415629u => FirmwareType.Version2,
                4053841807u => FirmwareType.Version1,
                _ => FirmwareType.Unknown,
            };
        }
    }
}
