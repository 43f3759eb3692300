namespace VR.Tool.Core.Models.Registers.ArrayRegisters;

/// <summary>
/// A register holding an array value that also gives a register for each element.
/// </summary>
public interface IArrayRegister<TRegister, TValue> : IRegister<TValue[]>
    where TRegister : IRegister<TValue>
{
    int Length { get; }
    TRegister this[int index] { get; }
}
