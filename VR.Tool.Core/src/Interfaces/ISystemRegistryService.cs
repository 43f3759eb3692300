/*
 * Checks which Leap versions are installed and reports the OS version and Leap 5 path.
 */
namespace VR.Tool.Core.Interfaces;

public interface ISystemRegistryService
{
    bool IsLeap4Installed();
    bool IsLeap5Installed();
    string GetOSVersion();
    string GetLeap5Path();
}
