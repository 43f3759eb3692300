/*
 * Gathers the camera profile id, exposure, chroma key, autostart, adjustment and blending settings
 * under one node.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IMr
{
    IIntegerRegister CameraProfileId { get; }
    IExposure Exposure { get; }
    IChromaKey ChromaKey { get; }
    BoolRegister Autostart { get; }
    IAdjustment Adjustment { get; }
    IBlending Blending { get; }
}
