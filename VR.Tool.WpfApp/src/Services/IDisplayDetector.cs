/*
 * Contract for finding headset displays in Windows. It reads EDID data from the registry,
 * recognizes VRG panels and the left display, parses serial numbers and device info, locates
 * displays by serial number, and clones or extends them. It also queries and toggles direct mode,
 * and DirectModeChanged carries the new flag.
 */
using EDIDParser;
using EDIDParser.Descriptors;
using EDIDParser.Enums;
using VR.Tool.Core.Enums.Display;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Models;
using VR.Tool.Device.Models.DisplayDetectorModels;
using VR.Tool.WpfApp.Constants;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Models;
using WindowsDisplayAPI;

namespace VR.Tool.WpfApp.Services;

public interface IDisplayDetector
{
	/// <summary>
	/// The event arguments carry the new direct-mode value as a bool.
	/// </summary>
	event ValueChangedEventHandler<bool>? DirectModeChanged;

	DisplaysStatus GetDisplaysStatus();

	void ExtendClonedVRGDisplays(string vendorId);

	/// <summary>
	/// The coordinates come back through out parameters, which any implementation must assign.
	/// </summary>
	void GetVRGDisplayLocation(long displaySn, out double x, out double y);

	bool IsDisplayPresent(long displaySn);

	EDID? GetEdidFromRegistry(WindowsDisplayAPI.Device display);

   /// <summary>
   /// Get the Infinitus formatted S/N from the display's EDID
   /// </summary>
   /// <param name="edid">The extended display identification data from the display</param>
   /// <returns>The Infinitus formatted S/N</returns>
   string ParseSNFromDisplay(EDID edid);

	void GetDeviceInfoFromDisplays(string vendorId, out string deviceName, out string deviceSn);

	/// <summary>
	/// Takes a nullable EDID, so callers can pass the result of GetEdidFromRegistry without
	/// checking it first.
	/// </summary>
	bool IsLeftDisplay(EDID? edid);

	/// <summary>
	/// Decides whether the EDID belongs to a VRG panel by matching it against the supplied panel
	/// data.
	/// </summary>
	bool IsVrgDisplay(EDID? edid, DisplayDetectorPanelData displayDetectorPanelData);

	string? GetInfoFromEdidDescriptor(EDID? edid, string descriptorName);

	EDIDExtension? GetEdidExtension(EDID? edid, string extensionName);

	DirectModeCapability GetDisplayDirectModeCapability();

	void ToggleDisplayDirectMode(bool enable);

	/// <summary>
	/// Returns each display's EDID as a name paired with its raw bytes.
	/// </summary>
	EdidNameBinaryDataPair[] GetDisplaysEdidNameBinaryDataPairs();
}
