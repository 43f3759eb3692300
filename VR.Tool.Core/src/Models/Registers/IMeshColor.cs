/*
 * Groups three double registers, R, G and B, into one colour setting.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IMeshColor
{
    IDoubleRegister R { get; }
    IDoubleRegister G { get; }
    IDoubleRegister B { get; }
}
