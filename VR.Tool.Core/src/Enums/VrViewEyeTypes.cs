/*
 * Eye selection: BothEyes = 0 (the default), LeftEye = 1, RightEye = 2.
 */
namespace VR.Tool.Core.Enums;

public enum VrViewEyeTypes
{
    BothEyes,
    LeftEye,
    RightEye
}
