/*
 * Exposes three double registers; the Blending one is reachable only through the IBlending
 * interface.
 */
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Core.Models.Registers;

public class Blending : IBlending
{
    public IDoubleRegister Denoises { get; }
    IDoubleRegister IBlending.Blending { get; }
    public IDoubleRegister Roundness { get; }
}
