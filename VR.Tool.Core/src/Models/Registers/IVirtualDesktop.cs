/*
 * Groups Rounding and Alpha doubles, an integer PixelsPerMeter register and a SingleDesktop flag.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IVirtualDesktop
{
    IDoubleRegister Rounding { get; }
    IDoubleRegister Alpha { get; }
    IIntegerRegister PixelsPerMeter { get; }
    IBoolRegister SingleDesktop { get; }
}
