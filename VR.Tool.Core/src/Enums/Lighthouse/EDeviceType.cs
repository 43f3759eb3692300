/*
 * Marked InfinitusTool; Unknown = 0 is the default device type.
 */
using VR.Tool.Common.Attributes;

namespace VR.Tool.Core.Enums.Lighthouse;

[InfinitusTool]
public enum EDeviceType
{
    Unknown,

    Hmd,

    Controller,

    Tracker,

    XtalClipon
}
