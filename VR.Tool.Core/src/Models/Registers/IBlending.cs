/*
 * Three double registers for denoising, blending and roundness.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IBlending
{
    public IDoubleRegister Denoises { get; }
    public IDoubleRegister Blending { get; }
    public IDoubleRegister Roundness { get; }
}
