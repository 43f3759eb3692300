/*
 * Marked InfinitusTool; explicit values 0–4 fix each status, and NotDetected is the default.
 */
using VR.Tool.Common.Attributes;

namespace VR.Tool.Core.Enums.Display;

[InfinitusTool]
public enum DisplaysStatus
{
    NotDetected = 0,

    LeftNotDetected = 1,

    RightNotDetected = 2,

    TiledMode = 3,

    Detected = 4
}
