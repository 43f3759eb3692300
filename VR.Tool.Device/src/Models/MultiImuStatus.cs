/*
 * Multi-IMU support states; default(MultiImuStatus) is NotSupported, value 0.
 */
namespace VR.Tool.Device.Models
{
    public enum MultiImuStatus
    {
        NotSupported,
        SupportedButNotRunning,
        SupportedAndRunning
    }
}
