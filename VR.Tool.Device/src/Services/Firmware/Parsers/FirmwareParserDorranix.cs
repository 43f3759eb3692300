/*
 * Parses the Dorranix image format through a fixed series of checks, each throwing on failure. It
 * checks the magic at offsets 0 and 204 and a CRC-32 over the 208-byte header. It then walks the
 * section headers that follow, requires every section to be flagged encrypted, and verifies an RSA
 * signature held in the last 384 bytes over all preceding bytes. Only then are the version bytes,
 * text fields and the 32-byte supported-hardware bitmap at offset 168 read. The returned Firmware
 * is given the input array itself.
 */
using System.Runtime.CompilerServices;
using VR.Tool.Core.Extensions;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.Device;

namespace VR.Tool.Device.Services.Firmware.Parsers;

public class FirmwareParserDorranix : FirmwareParserBase
{
    public const uint Magic = 0xa77faaa7;

    /// <summary>
    /// Header fields are absolute byte offsets from the start of the file.
    /// </summary>
    protected static readonly BinaryFieldDescriptor HeaderLength = new(8, 4);
    protected static readonly BinaryFieldDescriptor ImageLength = new(16, 4);
    protected static readonly BinaryFieldDescriptor ImageCrc = new(20, 4);
    protected static readonly BinaryFieldDescriptor Flags = new(24, 4);

    protected static readonly BinaryFieldDescriptor ProjectUid = new(28, 2);

    protected static readonly BinaryFieldDescriptor ImageType = new(30, 1);

    protected static readonly BinaryFieldDescriptor EncryptionType = new(31, 1);

    protected static readonly BinaryFieldDescriptor Major = new(40, 1);
    protected static readonly BinaryFieldDescriptor Minor = new(41, 1);
    protected static readonly BinaryFieldDescriptor Bugfix = new(42, 1);
    protected static readonly BinaryFieldDescriptor BuildNumber = new(43, 1);
    protected static readonly BinaryFieldDescriptor BuildType = new(44, 16);
    protected static readonly BinaryFieldDescriptor BuildDate = new(60, 32);
    protected static readonly BinaryFieldDescriptor VcsBranch = new(92, 26);
    protected static readonly BinaryFieldDescriptor VcsVersion = new(108, 16);

    protected static readonly BinaryFieldDescriptor SupportedHw = new(168, 32);

    protected static readonly BinaryFieldDescriptor NumberOfSections = new(200, 4);
    protected static readonly BinaryFieldDescriptor Magic2 = new(204, 4);

    /// <summary>
    /// Section fields are offsets relative to the start of each section header, not the file.
    /// </summary>
    protected static readonly BinaryFieldDescriptor SectionType = new(0, 1);

    protected static readonly BinaryFieldDescriptor SectionEncryption = new(1, 1);
    protected static readonly BinaryFieldDescriptor SectionLength = new(4, 4);
    protected static readonly BinaryFieldDescriptor SectionCrc = new(8, 4);
    /// <summary>
    /// 0xD0 is 208, the end of Magic2 (204 + 4); the header CRC covers exactly these bytes and the
    /// first section header starts here.
    /// </summary>
    private const int _headerSize = 0xD0;
    private const int _sectionHeaderSize = 12;
    private const int _ivLength = 16;

    public override Models.Device.Firmware Parse(byte[] firmwareData)
    {
        ThrowIfMagicIncorrect(firmwareData, Magic, Magic1, Magic2);

        if (!CheckHeaderCrc(firmwareData))
        {
            throw new CorruptedFirmwareFileException("Corrupted image file - invalid Header CRC.");
        }

        // Starts true and is ANDed with each section's flag, so a single unencrypted section makes
        // the whole image fail after the walk.
        bool sectionEncryption = true;

        var numberOfSections = firmwareData.GetUInt(NumberOfSections);

        // A count of zero is rejected; larger counts are bounded by the range checks inside the
        // loop.
        if (numberOfSections <= 0)
        {
            throw new CorruptedFirmwareFileException("Corrupted image file - no sections found.");
        }

        int offset = _headerSize;

        for (int i = 0; i < numberOfSections; i++)
        {
            // Ensures the 12-byte section header fits before it is sliced.
            if (offset > firmwareData.Length - _sectionHeaderSize)
            {
                throw new CorruptedFirmwareFileException("Corrupted image file - section header out of range.");
            }

            var sectionHeader = firmwareData.AsSpan(offset, _sectionHeaderSize);

            var length = sectionHeader.GetUInt(SectionLength);

            // Widened to long so a huge length cannot overflow the sum and pass the check; e.g.
            // offset 208 with length 100 needs a file of at least 208 + 16 + 100 = 324 bytes.
            if ((long) offset + _ivLength + length > firmwareData.Length)
            {
                throw new CorruptedFirmwareFileException("Corrupted image file - section length out of range.");
            }

            var enc = sectionHeader.GetBool(SectionEncryption);

            sectionEncryption &= enc;

            // After the check above, length fits within the array size, so the int cast keeps its
            // value; the next section starts 16 bytes plus the length later, here 324.
            offset += _ivLength + (int) length;
        }

        if (!sectionEncryption)
        {
            throw new FirmwareFormatException("Invalid image file. All sections must be encrypted.");
        }

        // validate signature
        if (!ELLETORSignatureVerifier.VerifySignature(firmwareData[..^384], firmwareData[^384..]))
        {
            throw new CorruptedFirmwareFileException("Corrupted image file - invalid signature.");
        }

        FirmwareVersion version = GetFirmwareVersion(firmwareData, Major, Minor, Bugfix, BuildNumber, BuildType, VcsVersion, BuildDate);

        // Each of the 256 possible bits becomes a two-letter ID through the base mapping.
        var supportedHwTypes = GetSupportedHwTypes(firmwareData.AsSpan(SupportedHw.Offset, SupportedHw.Length).ToArray());

        return new (version, firmwareData, supportedHwTypes);
    }

    private bool CheckSectionCrc(Span<byte> sectionHeader, Span<byte> section)
    {
        var crc = sectionHeader.GetUInt(SectionCrc);

        return CheckCrc(crc, section[..SectionCrc.Offset], new byte[SectionCrc.Length], section[(SectionCrc.Offset + SectionCrc.Length)..]);
    }

    /// <summary>
    /// The CRC covers bytes 0–11, then four zeros in place of the stored CRC at 12–15, then bytes
    /// 16–207 (192 bytes), so the stored value does not feed its own checksum.
    /// </summary>
    private bool CheckHeaderCrc(byte[] firmwareData)
    {
        var crc = firmwareData.GetUInt(HeaderCrc);

        return CheckCrc(crc, firmwareData.AsSpan(0, HeaderCrc.Offset), new byte[HeaderCrc.Length], firmwareData.AsSpan(HeaderCrc.Offset + HeaderCrc.Length, _headerSize - (HeaderCrc.Offset + HeaderCrc.Length)));
    }
}
