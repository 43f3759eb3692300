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

/// <summary>
/// An array register whose element registers are plain registers of the element type.
/// </summary>
public interface IArrayRegister<TValue> : IArrayRegister<IRegister<TValue>, TValue>
{
}

/// <summary>
/// An array register whose element registers are limited to the enum's members.
/// </summary>
public interface IEnumArrayRegister<TEnum> : IArrayRegister<IEnumRegister<TEnum>, TEnum>
    where TEnum : struct, Enum
{
}
