// Stands in for EDIDParser (EDIDExtension): an EDID extension block, named by its tag byte.
using EDIDParser.Enums;

namespace EDIDParser;

public class EDIDExtension
{
    private readonly byte[] _block;

    internal EDIDExtension(byte[] block)
    {
        _block = block;
    }

    public EDIDExtensionType Type => (EDIDExtensionType)_block[0];

    public override string ToString() => $"{nameof(EDIDExtension)}({Type})";
}
