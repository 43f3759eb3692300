/*
 * Selects the hand-tracking source; None = 0 is the default value.
 */
namespace VR.Tool.Core.Enums;

public enum HandTrackingMode
{
    None,

    Headset,

    Controllers
}
