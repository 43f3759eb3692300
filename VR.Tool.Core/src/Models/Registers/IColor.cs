/*
 * HSV colour registers; hue, saturation and value each have a matching double tolerance register.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IColor
{
    public IDoubleRegister Hue { get; }
    public IDoubleRegister HueTolerance { get; }
    public IDoubleRegister Saturation { get; }
    public IDoubleRegister SaturationTolerance { get; }
    public IDoubleRegister Value { get; }
    public IDoubleRegister ValueTolerance { get; }
}
