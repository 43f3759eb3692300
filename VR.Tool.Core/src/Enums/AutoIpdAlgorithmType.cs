/*
 * Selects the camera source: both cameras (0), left only (1), or right only (2).
 */
namespace VR.Tool.Core.Enums;

public enum AutoIpdAlgorithmType
{
    BothCameras,
    LeftCamera,
    RightCamera
}
