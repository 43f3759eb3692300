/*
 * Hand tracking install states, including which Leap software versions, 4 or 5, were detected.
 */
namespace VR.Tool.WpfApp.Enums;

public enum HandTrackingInstallationStatus
{
	Installed = 0,
	NotInstalled = 1,
	LeapNotDetected = 2,
	Version4DetectedVersion5NotDetected = 3,
	Version4DetectedVersion5Detected = 4,
	InProgress = 5,
}
