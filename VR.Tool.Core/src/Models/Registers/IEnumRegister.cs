/*
 * Register of an enum type, with the array of values it can take.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IEnumRegister<TEnum> : IRegister<TEnum> where TEnum : struct, Enum
{
    TEnum[] Values { get; }
}
