/*
 * Creates two register bindings under /Mr/adjustment: a double register for the physical/virtual
 * mix, and an integer register read from the latencyOffset key.
 */
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Core.Models.Registers;

public class Adjustment : IAdjustment
{
    public Adjustment(IRegisterFactory registerFactory)
    {
        PhysicalVirtualMix = registerFactory.CreateDouble("/Mr/adjustment/physicalVirtualMix", 2);
        LatencyCompensation = registerFactory.CreateInteger("/Mr/adjustment/latencyOffset");
    }

    public IDoubleRegister PhysicalVirtualMix { get; }
    public IIntegerRegister LatencyCompensation { get; }
}
