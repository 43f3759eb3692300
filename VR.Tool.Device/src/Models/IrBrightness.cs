/*
 * Left and right IR brightness values. The two-argument constructor leaves IsSupported at its
 * default, false.
 */
namespace VR.Tool.Device.Models;

public record IrBrightness
{
    public IrBrightness(uint left, uint right)
    {
        Left = left;
        Right = right;
    }

    public IrBrightness(uint left, uint right, bool isSupported)
    {
        Left = left;
        Right = right;
        IsSupported = isSupported;
    }

    public uint Left { get; }

    public uint Right { get; }

    public bool IsSupported { get; }
}
