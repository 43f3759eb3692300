/*
 * Integer register with an optional double resolution but, unlike IDoubleRegister, no decimal
 * places.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IIntegerRegister : INumericRegister<int>, IRegister<int>
{
    public double? Resolution { get; }
}
