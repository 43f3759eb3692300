/*
 * Cinema mode registers: headset attachment and stereoscopic flags, plus double distance and
 * horizontal and vertical rotation.
 */
namespace VR.Tool.Core.Models.Registers;

public interface ICinemaMode
{
    public BoolRegister HeadsetAttached { get; }
    public BoolRegister StereoscopicVideoEnabled { get; }
    public IDoubleRegister Distance { get; }
    public IDoubleRegister HorizontalRotation { get; }
    public IDoubleRegister VerticalRotation { get; }
}
