/*
 * Event data whose timestamp and camera profile array must both be set in an object initializer.
 */
using VR.Tool.Device.Models;

namespace VR.Tool.Core.Services;

public class MixedRealityProfileChangedEventArgs : EventArgs
{
    public required long Timestamp { get; init; }

    public required CameraProfile[] Profiles { get; init; } = Array.Empty<CameraProfile>();
}
