/*
 * Pairs a colour of three double registers with a concrete boolean Enabled register.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IMeshFill
{
    IMeshColor Color { get; }
    BoolRegister Enabled { get; }
}
