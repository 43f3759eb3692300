/*
 * Groups an integer Id, a string Address and two boolean registers, Merge and Cast.
 */
namespace VR.Tool.Core.Models.Registers
{
    public interface IOptitrack
    {
        IIntegerRegister Id { get; }
        IStringRegister Address { get; }
        BoolRegister Merge { get; }
        BoolRegister Cast { get; }
    }
}
