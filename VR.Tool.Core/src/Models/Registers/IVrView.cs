/*
 * Holds VR view options: booleans for always-on-top, opening on start and wrapping, two capture
 * path strings, eye and resolution enums, and a flags register of overlays.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IVrView
{
    BoolRegister AlwaysOnTop { get; }
    StringRegister CapturePath { get; }
    StringRegister CapturePathVideo { get; }
    EnumRegister<VrViewEyeTypes> Eyes { get; }
    BoolRegister OpenOnStart { get; }
    FlagsRegister<OverlayFlags> Overlays { get; }
    EnumRegister<VrViewResolutionTypes> Resolution { get; }
    BoolRegister Wrapping { get; }
}
