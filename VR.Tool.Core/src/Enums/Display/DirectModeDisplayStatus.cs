/*
 * Marked InfinitusTool; explicit values 0–3 fix each status, and NotSupported is the default.
 */
using VR.Tool.Common.Attributes;

namespace VR.Tool.Core.Enums.Display;

[InfinitusTool]
public enum DirectModeDisplayStatus
{
    NotSupported = 0,

    NoDisplayDetected = 1,

    NotEnoughMemory = 2,

    Detected = 3
}
