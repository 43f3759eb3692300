/*
 * Shared helpers for firmware image parsers: each subclass implements Parse and uses these helpers
 * to validate magic numbers and CRC-32 checksums and to read fields located by
 * BinaryFieldDescriptor. Version numbers come from single bytes. Text fields are decoded after
 * trailing zero bytes are trimmed. A supported-hardware bitmap becomes a list of hardware ID
 * strings. The magic field at offset 0 and the header CRC at offset 12 are declared here for
 * subclasses to use.
 */
using System.Collections;
using System.IO.Hashing;
using System.Text;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.Device;

namespace VR.Tool.Device.Services.Firmware.Parsers;

public abstract class FirmwareParserBase : IFirmwareParser
{
    public abstract Models.Device.Firmware Parse(byte[] firmwareData);

    protected static bool CheckCrc(uint crc, Span<byte> data)
    {
        var crc32 = new Crc32();

        crc32.Append(data);

        return crc32.GetCurrentHashAsUInt32() == crc;
    }

    /// <summary>
    /// The three spans are appended in order, so the result equals the CRC of their concatenation;
    /// callers use this to checksum a block with its stored CRC field replaced by zeros.
    /// </summary>
    protected static bool CheckCrc(uint crc, Span<byte> data, Span<byte> data2, Span<byte> data3)
    {
        var crc32 = new Crc32();

        crc32.Append(data);
        crc32.Append(data2);
        crc32.Append(data3);

        return crc32.GetCurrentHashAsUInt32() == crc;
    }
    /// <summary>
    /// Only the byte at each numeric descriptor's Offset is read, so the Length of major, minor,
    /// bugfix and build number is ignored; a build date that does not parse becomes null.
    /// </summary>
    protected FirmwareVersion GetFirmwareVersion(byte[] firmwareData, BinaryFieldDescriptor major, BinaryFieldDescriptor minor, BinaryFieldDescriptor bugfix, BinaryFieldDescriptor buildNumber, BinaryFieldDescriptor buildType, BinaryFieldDescriptor vcsVersion, BinaryFieldDescriptor buildDate)
    {
        return new FirmwareVersion(
            firmwareData[major.Offset],
            firmwareData[minor.Offset],
            firmwareData[bugfix.Offset],
            firmwareData[buildNumber.Offset],
            GetString(firmwareData, buildType),
            GetString(firmwareData, vcsVersion),
            GetBuildDate(firmwareData, buildDate));
    }

    protected static readonly BinaryFieldDescriptor Magic1 = new (0, 4);

    protected static readonly BinaryFieldDescriptor HeaderCrc = new (12, 4);

    protected virtual string BinaryHwIdToString(int hardwareId)
    {
        // Maps an index to two letters, index / 26 then index % 26, so 0 gives "AA", 27 gives "BB"
        // and 53 gives "CB".
        return string.Empty + (char) ('A' + (hardwareId / 26)) + (char) ('A' + (hardwareId % 26));
    }

    protected string[] GetSupportedHwTypes(byte[] supportedHwTypes)
    {
        var supportedHardwares = new List<string>();
        // BitArray numbers bits from the least significant bit of byte 0 upward, so bit i set
        // means hardware index i is supported; a 32-byte map covers 256 indices.
        var bitArray = new BitArray(supportedHwTypes);
        for (var i = 0; i < bitArray.Length; i++)
        {
            if (bitArray[i])
            {
                supportedHardwares.Add(BinaryHwIdToString(i));
            }
        }
        return supportedHardwares.ToArray();
    }

    protected void ThrowIfMagicIncorrect(byte[] firmwareData, uint magic, BinaryFieldDescriptor magic1, BinaryFieldDescriptor magic2)
    {
        // The first magic must equal the format constant, then the second copy must equal the
        // first, and the two failures throw different exception types; BitConverter reads bytes in
        // machine byte order.
        var imageMagic = BitConverter.ToUInt32(firmwareData.AsSpan(magic1.Offset, magic1.Length));

        if (imageMagic != magic)
        {
            throw new InvalidOperationException($"{imageMagic:x8} is not valid magic for firmware.");
        }

        var imageMagic2 = BitConverter.ToUInt32(firmwareData.AsSpan(magic2.Offset, magic2.Length));

        if (imageMagic != imageMagic2)
        {
            throw new Exceptions.FirmwareFormatException($"Invalid image file. magic1 ({imageMagic:x8}) is not equal to magic2 ({imageMagic2:x8})");
        }
    }

    private static DateTime? GetBuildDate(byte[] firmwareData, BinaryFieldDescriptor buildDate)
    {
        // TryParse uses the current culture's date rules, so the accepted text formats depend on
        // the machine's settings.
        if (DateTime.TryParse(GetString(firmwareData, buildDate), out var timestamp))
        {
            return timestamp;
        }

        return null;
    }

    private static string GetString(byte[] buffer, BinaryFieldDescriptor binaryFieldDescriptor)
    {
        // Only trailing zero bytes are removed, so a zero in the middle stays in the string;
        // Encoding.Default is UTF-8 on .NET Core and later.
        return Encoding.Default.GetString(buffer.AsSpan(binaryFieldDescriptor.Offset, binaryFieldDescriptor.Length).TrimEnd((byte) 0x00));
    }
}
