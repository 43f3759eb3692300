/*
 * Lighthouse registers: motion cancellation group, merge and OpenVR legacy input flags.
 */
namespace VR.Tool.Core.Models.Registers;

public interface ILighthouse
{
    public IMotionCancellation MotionCancellation { get; }
    public BoolRegister Merge { get; }
    public BoolRegister OpenVrLegacyInput { get; }
}
