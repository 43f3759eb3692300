/*
 * Bit flags stored in a ushort and combined with |; AllEnabled = 65535 sets all sixteen bits, and
 * AllDisabled sets none.
 */
using System;

namespace VR.Tool.Core.Enums;

[Flags]
public enum OverlayFlags : ushort
{
    AllDisabled = 0,
    Heatmap = 1,
    MixedReality = 2,
    Settings = 4,
    HandTracking = 8,
    Ipd = 16,
    HmdPose = 32,
    EyeTracking = 64,
    Messages = 256,
    AllEnabled = 65535
}
