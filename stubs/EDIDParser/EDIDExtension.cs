// Stands in for EDIDParser (EDIDExtension): an EDID extension block, named by its tag byte.
namespace EDIDParser;

public class EDIDExtension
{
    private readonly byte[] _block;

    internal EDIDExtension(byte[] block)
    {
        _block = block;
    }

    public override string ToString() => $"{nameof(EDIDExtension)}(0x{_block[0]:X2})";
}
