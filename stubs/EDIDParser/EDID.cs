// Stands in for EDIDParser (EDID): reads a display's Extended Display Identification Data (VESA E-EDID 1.3/1.4 base
// block of 128 bytes, then the extension blocks of 128 bytes each).
using EDIDParser.Descriptors;

namespace EDIDParser;

public class EDID
{
    private const int BlockSize = 128;
    private static readonly byte[] Header = [0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00];

    private readonly byte[] _data;

    public EDID(byte[] data)
    {
        if (data.Length < BlockSize || !data.AsSpan(0, Header.Length).SequenceEqual(Header))
            throw new ArgumentException("The data is not an EDID: the 8-byte header is missing.", nameof(data));

        _data = data;
    }

    /// <summary>Three letters packed as 5-bit values (1 = 'A') in bytes 8-9, big-endian.</summary>
    public string ManufacturerCode
    {
        get
        {
            var code = (_data[8] << 8) | _data[9];
            return new string([(char)('A' - 1 + ((code >> 10) & 0x1F)), (char)('A' - 1 + ((code >> 5) & 0x1F)), (char)('A' - 1 + (code & 0x1F))]);
        }
    }

    /// <summary>The numeric serial number in bytes 12-15, little-endian.</summary>
    public uint SerialNumber => BitConverter.ToUInt32(_data, 12);

    /// <summary>The four 18-byte descriptors from byte 54.</summary>
    public IEnumerable<EDIDDescriptor> Descriptors =>
        Enumerable.Range(0, 4).Select(i => EDIDDescriptor.FromBlock(_data.AsSpan(54 + i * 18, 18).ToArray()));

    /// <summary>The extension blocks that byte 126 announces and the data holds.</summary>
    public IEnumerable<EDIDExtension> Extensions =>
        Enumerable.Range(1, Math.Min(_data[126], _data.Length / BlockSize - 1))
            .Select(i => new EDIDExtension(_data.AsSpan(i * BlockSize, BlockSize).ToArray()));

    public override string ToString() => $"EDID({ManufacturerCode}, {SerialNumber})";
}
