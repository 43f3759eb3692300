/*
 * Marked InfinitusTool; explicit values 0–2 fix each number, and NotSupported is the default.
 */
using VR.Tool.Common.Attributes;

namespace VR.Tool.Core.Enums.Display;

[InfinitusTool]
public enum DirectModeCapability
{
    NotSupported = 0,

    Capable = 1,

    Enabled = 2
}
