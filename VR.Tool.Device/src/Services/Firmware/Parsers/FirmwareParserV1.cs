/*
 * Parses the V1 Elletor image format, which has no signature and no hardware list. After the magic
 * pair check, the CRC stored in the header is compared with the CRC-32 of the body that starts at
 * byte 136, and then the version is read. The returned Firmware has a null supported-hardware
 * list.
 */
using VR.Tool.Core.Extensions;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.Device;

namespace VR.Tool.Device.Services.Firmware.Parsers;

public class FirmwareParserV1 : FirmwareParserElletor
{
    public const uint Magic = 0xf19e0f0f;

    protected static readonly BinaryFieldDescriptor Magic2 = new (132, 4);

    /// <summary>
    /// The body follows the header, which ends with Magic2 at bytes 132–135.
    /// </summary>
    private const int _dataOffset = 136;

    public override Models.Device.Firmware Parse(byte[] firmwareData)
    {
        ThrowIfMagicIncorrect(firmwareData, Magic, Magic1, Magic2);

        var crc = firmwareData.GetUInt(HeaderCrc);
        var len = firmwareData.GetUInt(ImageLength);

        // Compared as long so that a length above int.MaxValue fails here rather than wrapping in
        // the int cast; e.g. a 1,000-byte file allows at most 864 body bytes.
        if ((long) len > firmwareData.Length - _dataOffset)
        {
            throw new CorruptedFirmwareFileException("Corrupted image file - invalid image length.");
        }

        Span<byte> data = firmwareData.AsSpan(_dataOffset, (int) len);

        if (!CheckCrc(crc, data))
        {
            throw new CorruptedFirmwareFileException("Corrupted image file - invalid CRC.");
        }

        FirmwareVersion version = GetFirmwareVersion(firmwareData, Major, Minor, Bugfix, BuildNumber, BuildType, VcsVersion, BuildDate);

        return new (version, firmwareData, null);
    }
}
