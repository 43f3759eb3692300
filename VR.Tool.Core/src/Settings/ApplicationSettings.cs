/*
 * Immutable app-wide settings fixed at construction: the application mode and the headset type.
 * Each Is*Mode flag compares against a single mode value, so at most one flag is true.
 */
using VR.Tool.Core.Enums;
using VR.Tool.Device.Enums;

namespace VR.Tool.Core.Settings;

public sealed class ApplicationSettings
{
	public ApplicationSettings(ApplicationModeType applicationMode, HeadsetType headsetType)
	{
		ApplicationMode = applicationMode;
		HeadsetType = headsetType;
	}
		
	public ApplicationModeType ApplicationMode { get; }

	public HeadsetType HeadsetType { get; }

	public bool IsFullMode => ApplicationMode == ApplicationModeType.Full;

	public bool IsOnlinelMode => ApplicationMode == ApplicationModeType.Online;
	
	public bool IsStandaloneMode => ApplicationMode == ApplicationModeType.Standalone;

	public bool IsTestingMode => ApplicationMode == ApplicationModeType.Testing;
}
