/*
 * Holds Address and BodyName strings with a boolean Merge register.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IVicon
{
    StringRegister Address { get; }
    StringRegister BodyName { get; }
    BoolRegister Merge { get; }
}
