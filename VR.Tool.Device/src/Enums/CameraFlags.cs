namespace VR.Tool.Device.Enums;

/// <summary>
/// Bit flags, so values can be combined.
/// </summary>
public enum CameraFlags
{
    None = 0,
    Foveated = 1 << 0,
    /// <summary>
    /// Creates 3x3 tiled image from 2x2 foveated tiles
    /// </summary>
    Foveated3x3 = 1 << 1
}
