/*
 * Double register with optional decimal places and resolution, both nullable.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IDoubleRegister : INumericRegister<double>, IRegister<double>
{
    public int? DecimalPlaces { get; }
    public double? Resolution { get; }
}
