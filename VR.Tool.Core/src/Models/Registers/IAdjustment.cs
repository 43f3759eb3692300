/*
 * Groups a double mix register and an integer latency compensation register.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IAdjustment
{
    public IDoubleRegister PhysicalVirtualMix { get; }
    public IIntegerRegister LatencyCompensation { get; }
}
