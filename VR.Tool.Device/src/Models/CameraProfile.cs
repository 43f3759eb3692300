/*
 * Holds one camera mode as width, height, frame rate and flags, all required at initialization.
 */
using VR.Tool.Device.Enums;

namespace VR.Tool.Device.Models;

public class CameraProfile
{
    public required int Width { get; init; }

    public required int Height { get; init; }

    public required int Fps { get; init; }

    public required CameraFlags Flags { get; init; }
}
