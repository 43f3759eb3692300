// Stands in for EDIDParser (EDIDDescriptor, StringDescriptor): an 18-byte descriptor of the EDID base block. A block
// whose pixel clock (bytes 0-1) is not zero is a detailed timing; otherwise byte 3 is the display descriptor's tag.
using System.Text;
using EDIDParser.Enums;

namespace EDIDParser.Descriptors;

public class EDIDDescriptor
{
    private readonly byte[] _block;

    protected EDIDDescriptor(byte[] block)
    {
        _block = block;
    }

    internal static EDIDDescriptor FromBlock(byte[] block) =>
        block[0] == 0 && block[1] == 0 && Enum.IsDefined((StringDescriptorType)block[3])
            ? new StringDescriptor(block)
            : new EDIDDescriptor(block);

    public override string ToString() => _block[0] != 0 || _block[1] != 0
        ? "DetailedTimingDescriptor"
        : $"{nameof(EDIDDescriptor)}(0x{_block[3]:X2})";
}

public class StringDescriptor : EDIDDescriptor
{
    internal StringDescriptor(byte[] block) : base(block)
    {
        Type = (StringDescriptorType)block[3];
        // Up to 13 characters from byte 5, ended by a line feed and padded with spaces.
        var text = Encoding.ASCII.GetString(block, 5, 13);
        var end = text.IndexOf('\n');
        Value = (end < 0 ? text : text[..end]).TrimEnd(' ');
    }

    public StringDescriptorType Type { get; }

    public string Value { get; }

    public override string ToString() => $"{nameof(StringDescriptor)}({Type}: {Value})";
}
