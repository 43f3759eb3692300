/*
 * Detects and prepares a headset's two display panels on Windows. GetDisplaysStatus first
 * re-enables detached panels whose serial matches the device, then splits any cloned desktop path
 * containing the panels into separate extended paths, and only then enumerates EDIDs through
 * NvApiDllWrapper to see which of the left and right panels are present. Panels are recognized by
 * comparing EDID manufacturer code and serial number with the panel data read from the injected
 * device. Registry EDIDs from WindowsDisplayAPI are used for serial-based lookups and positions.
 * Other methods parse EDID descriptor text, toggle and query NVIDIA direct mode, and list raw
 * EDIDs with readable names.
 */
using EDIDParser;
using EDIDParser.Descriptors;
using Microsoft.Extensions.Configuration;
using Selvelix.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Media;
using VR.Tool.Common.Attributes;
using VR.Tool.Core.Enums.Display;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.Device.Models.DisplayDetectorModels;
using VR.Tool.WpfApp.Exceptions;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Models;
using WindowsDisplayAPI;
using WindowsDisplayAPI.DisplayConfig;
using WindowsDisplayAPI.Native.DisplayConfig;

namespace VR.Tool.WpfApp.Services
{
    [DornerexTool]
    [SupportedOSPlatform("windows")]
    public class DisplayDetector : IDisplayDetector
    {
        /// <summary>
        /// Source of DisplayDetectorData; each public operation calls GetDisplayDetectorData afresh
        /// and nothing from it is kept in this class.
        /// </summary>
        private IDevice _device;
        public DisplayDetector(IDevice device)
        {
            _device = device;
        }
        /// <summary>
        /// Raised only by ToggleDisplayDirectMode, after the re-read capability confirms the
        /// requested state; the argument is that confirmed enabled flag.
        /// </summary>
        public event ValueChangedEventHandler<bool> DirectModeChanged;
        /// <summary>
        /// Attempts to get displays' EDIDs (Extended Display Identification Data)
        /// enabled by default and by the NvidiaDllWrapper expansion.
        /// Returns DisplaysStatus enum with display statuses.
        /// </summary>
        public DisplaysStatus GetDisplaysStatus()
        {
            var displayDetectorData = _device.GetDisplayDetectorData();
            // The left panel's manufacturer id is used as the vendor id for the whole headset.
            var vendor_id = displayDetectorData.LeftPanel.ManufacturerId!;

            // Detached panels are enabled and cloned paths split before the enumeration below, so
            // panels that were off or mirrored can appear in its result.
            StartDisabledDisplays(displayDetectorData.SerialNumber);

            ExtendClonedVRGDisplays(vendor_id);

            // Get the displays through the Nvidia API
            List<EDID> validatedEdids = NvApiDllWrapper.GetDisplays(vendor_id);

            FindVRGDisplays(validatedEdids, displayDetectorData, out var leftFound, out var rightFound);

            // Combine detected displays into a single status result
            return ResolveDisplayStatus(displayDetectorData, leftFound, rightFound);
        }
        /// <summary>
        /// Rebuilds the active layout when a path drives several targets, at least one with the
        /// given manufacturer code. Other paths keep their resolution; each target of such a clone
        /// path becomes its own path at its preferred resolution. All paths are placed left to
        /// right at y = 0 with source ids numbered from 0. Example: a 1920-wide monitor plus a
        /// clone path of two 1440-wide panels gives x = 0, 1920 and 3360 with source ids 0, 1 and
        /// 2.
        /// </summary>
        public void ExtendClonedVRGDisplays(string vendorId)
        {
            var pathsCount = WindowsDisplayAPI.DisplayConfig.PathInfo.GetActivePaths(false).Count();
            // This filter and the one below are exact complements (a path with no targets counts
            // as single), so every active path lands in one group.
            var singleMonitorPaths = WindowsDisplayAPI.DisplayConfig.PathInfo.GetActivePaths(false).Where(path => path.TargetsInfo.Count() == 1 || path.TargetsInfo.All(target => target.DisplayTarget.EDIDManufactureCode != vendorId));
            var newBaseIndex = singleMonitorPaths.Count();
            // Equal counts mean no clone path contains a vendor panel, so the layout is left
            // untouched.
            if (newBaseIndex == pathsCount) return;
            List<WindowsDisplayAPI.DisplayConfig.PathInfo> pathsListForApply = new List<WindowsDisplayAPI.DisplayConfig.PathInfo>();
            uint overallSourceId = 0;
            var overallWidth = 0;
            foreach (var singleMonitorPath in singleMonitorPaths)
            {
                var source = new PathDisplaySource(singleMonitorPath.DisplaySource.Adapter, overallSourceId);
                pathsListForApply.Add(new PathInfo(source, new System.Drawing.Point(overallWidth, 0), singleMonitorPath.Resolution, DisplayConfigPixelFormat.PixelFormat32Bpp, singleMonitorPath.TargetsInfo));
                overallWidth += singleMonitorPath.Resolution.Width;
                overallSourceId++;
            }
            var detectedMultiplePaths = WindowsDisplayAPI.DisplayConfig.PathInfo.GetActivePaths(false).Where(path => path.TargetsInfo.Count() > 1 && path.TargetsInfo.Any(target => target.DisplayTarget.EDIDManufactureCode == vendorId));
            foreach (var multiplePath in detectedMultiplePaths)
            {
                foreach (var target in multiplePath.TargetsInfo)
                {
                    var source = new PathDisplaySource(multiplePath.DisplaySource.Adapter, overallSourceId);
                    pathsListForApply.Add(new PathInfo(source, new System.Drawing.Point(overallWidth, 0), target.DisplayTarget.PreferredResolution, DisplayConfigPixelFormat.PixelFormat32Bpp, new[] { target }));
                    overallWidth += target.DisplayTarget.PreferredResolution.Width;
                    overallSourceId++;
                }
            }
            // The whole rebuilt set is applied at once, so monitors outside the clone group are
            // re-placed too.
            WindowsDisplayAPI.DisplayConfig.PathInfo.ApplyPathInfos(pathsListForApply.ToArray(), true);
        }
        /// <summary>
        /// Finds the display whose registry EDID serial equals displaySn and converts its desktop
        /// position from device pixels to WPF units by dividing by the main window's DPI scale;
        /// e.g. x = 3840 at 150 % scaling (M11 = 1.5) gives 2560. Needs
        /// Application.Current.MainWindow attached to a presentation source. Enumeration failures
        /// are wrapped in a generic Exception; a missing display throws DisplayNotPresentException
        /// from outside the try, so that one is not wrapped.
        /// </summary>
        public void GetVRGDisplayLocation(long displaySn, out double x, out double y)
        {
            try
            {
                Display[] displays = Display.GetDisplays().ToArray();

                if (displays.Length > 0)
                {
                    foreach (var display in displays)
                    {
                        EDID edid = GetEdidFromRegistry(display);
                        if (edid.SerialNumber == displaySn)
                        {
                            Matrix transformMatrix = PresentationSource.FromVisual(Application.Current.MainWindow).CompositionTarget.TransformToDevice;

                            x = display.CurrentSetting.Position.X / transformMatrix.M11;
                            y = display.CurrentSetting.Position.Y / transformMatrix.M22;

                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Unable to start one of the displays", e);
            }
            throw new DisplayNotPresentException(displaySn);
        }
        /// <summary>
        /// Same serial match as GetVRGDisplayLocation, but absence, including an empty display
        /// list, yields false.
        /// </summary>
        public bool IsDisplayPresent(long displaySn)
        {
            try
            {
                Display[] displays = Display.GetDisplays().ToArray();

                if (displays.Length > 0)
                {
                    foreach (var display in displays)
                    {
                        EDID edid = GetEdidFromRegistry(display);
                        if (edid.SerialNumber == displaySn)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Unable to start one of the displays", e);
            }
            return false;
        }
        /// <summary>
        /// Reads the raw EDID block Windows stores under the monitor's PnP device key, subkey
        /// "Device Parameters", value "EDID"; used for both attached and unattached displays.
        /// </summary>
        public EDID GetEdidFromRegistry(WindowsDisplayAPI.Device display)
        {
            var key = Guard.IsNotNullInContext(display.OpenDevicePnPKey(), "display.OpenDevicePnPKey()");

            var deviceParamsKey = Guard.IsNotNullInContext(key.OpenSubKey("Device Parameters"), "key.OpenSubKey(\"Device Parameters\")");

            var edidBytes = (byte[])deviceParamsKey.GetValue("EDID");

            return new EDID(edidBytes);
        }
        /// <summary>
        /// Builds the headset serial text from a panel's MonitorSerialNumber descriptor; only EDIDs
        /// with manufacturer code VRG are accepted.
        /// </summary>
        public string ParseSNFromDisplay(EDID edid)
        {
            // vrg check
            if (edid.ManufacturerCode != "VRG")
                throw new ArgumentException("Expected ManufacturerCode value to be 'VRG', but it is " + edid.ManufacturerCode);

            string SerialNumberDecimal = GetInfoFromEdidDescriptor(edid, "MonitorSerialNumber");

            if (SerialNumberDecimal.Length == 0)
                throw new Exception($"{nameof(GetInfoFromEdidDescriptor)} with parameters {edid} and 'MonitorSerialNumber' returned descriptor with lenght: 0");

            // The side is decided by MonitorName containing lowercase "left"; any other name
            // counts as the right panel.
            bool isLeftDisplay = IsLeftDisplay(edid);
            // Here the first four characters become the prefix, the last character is dropped and
            // the rest is parsed as hex. Left: values above 0x10000 lose 0x10000; right:
            // 0x80000000 is always subtracted. Example, left with hex part 10005: 65541 becomes 5,
            // formatted "0005" then padded to "00000005" after the prefix.
            if (SerialNumberDecimal.StartsWith("VRG"))
            {
                string prefix = SerialNumberDecimal.Substring(0, 4);
                SerialNumberDecimal = SerialNumberDecimal.Substring(4, SerialNumberDecimal.Length - 5);
                long sr = Convert.ToInt64(SerialNumberDecimal, 16);

                if (isLeftDisplay)
                {
                    int MaxPrefixPortion = 65536;
                    if (sr > (MaxPrefixPortion))
                        sr -= (MaxPrefixPortion);
                }
                else
                {
                    sr -= (long)Math.Pow(2, 31);
                }
                return (prefix + sr.ToString("X4").PadLeft(8, '0'));
            }
            else if (SerialNumberDecimal.Last().ToString() == "L" || SerialNumberDecimal.Last().ToString() == "R")
            {
                // remove LEFT/RIGHT
                SerialNumberDecimal = SerialNumberDecimal.Substring(0, SerialNumberDecimal.Length - 1);
            }
            // Otherwise the remaining text is parsed as hex, and Convert throws FormatException if
            // non-hex characters are left.
            ulong sn = Convert.ToUInt64(SerialNumberDecimal, 16);

            // Only right-panel values above 0x80000000 are reduced, e.g. 80000012 becomes 12 and
            // prints as "00000012"; left values pass unchanged.
            if (!isLeftDisplay)
            {
                ulong MaxSerialNumberPortion = (ulong)0x80000000;
                if (sn > (MaxSerialNumberPortion))
                    sn -= (MaxSerialNumberPortion);
            }

            return sn.ToString("X4").PadLeft(8, '0');
        }
        /// <summary>
        /// Uses the first VRG EDID reported by NvApiDllWrapper: the name is MonitorName with "
        /// right" and " left" removed and a space put before "Hero", the serial comes from
        /// ParseSNFromDisplay. Both outputs are null when no VRG EDID is found.
        /// </summary>
        public void GetDeviceInfoFromDisplays(string vendorId, out string deviceName, out string deviceSn)
        {

            List<EDID> displayList = NvApiDllWrapper.GetDisplays(vendorId);

            foreach (var display in displayList)
            {
                if (display != null && display.ManufacturerCode == "VRG")
                {
                    string name;
                    name = GetInfoFromEdidDescriptor(display, "MonitorName");
                    name = name.Replace(" right", string.Empty).Replace(" left", string.Empty).Replace("Hero", " Hero");

                    deviceName = name;
                    deviceSn = ParseSNFromDisplay(display);

                    return;
                }
            }

            deviceName = null;
            deviceSn = null;
        }
        public bool IsLeftDisplay(EDID edid)
        {
            var panelName = GetInfoFromEdidDescriptor(edid, "MonitorName");
            return panelName.Contains("left");
        }
        /// <summary>
        /// True only when both manufacturer code and the EDID's numeric serial match the panel
        /// data; a null EDID is rejected.
        /// </summary>
        public bool IsVrgDisplay(EDID edid, DisplayDetectorPanelData displayDetectorPanelData)
        {
            if (edid == null)
            {
                return false;
            }
            return edid.ManufacturerCode == displayDetectorPanelData.ManufacturerId && edid.SerialNumber == displayDetectorPanelData.SerialNumber;
        }
        /// <summary>
        /// Searches only the first four descriptors by their ToString text and returns that text
        /// without the "StringDescriptor(name: " wrapper and trailing ')'. Throws when none
        /// matches; First also throws if the EDID has fewer descriptors than the loop reaches.
        /// </summary>
        public string GetInfoFromEdidDescriptor(EDID edid, string descriptorName)
        {
            // get EDID descriptors in which the info shows (only 4 of them makes sense)
            int i = 0;
            while (i < 4)
            {
                var descriptor = edid.Descriptors.Skip(i).First();

                var edidPartAsStr = descriptor.ToString();

                if (edidPartAsStr.Contains(descriptorName))
                {
                    return edidPartAsStr.Replace("StringDescriptor(" + descriptorName + ": ", string.Empty).TrimEnd(')');
                }

                ++i;
            }
            throw new Exception($"Couldnt get info from edid descriptor - Edid: {edid}, descriptor name: {descriptorName}");
        }
        /// <summary>
        /// Linear search of the extensions by substring of their ToString text; returns the first
        /// match, and throws when none matches, including when there are no extensions.
        /// </summary>
        public EDIDExtension GetEdidExtension(EDID edid, string extensionName)
        {
            int i = 0;
            while (i + 1 <= edid.Extensions.Count())
            {
                var extension = edid.Extensions.Skip(i).First();
                var extensionAsStr = extension.ToString();

                if (extensionAsStr.Contains(extensionName))
                {
                    return extension;
                }

                ++i;
            }
            throw new Exception($"Couldnt get edid extension - Edid: {edid}, extension name: {extensionName}");
        }
        public DirectModeCapability GetDisplayDirectModeCapability()
        {
            var displayDetectorData = _device.GetDisplayDetectorData();
            var vendorId = displayDetectorData.LeftPanel.ManufacturerId!;

            return NvApiDllWrapper.GetCapability(vendorId);
        }
        /// <summary>
        /// The switch is verified by re-reading the capability; if it differs from the requested
        /// state a SetDirectModeException carrying the actual state is thrown and DirectModeChanged
        /// is not raised.
        /// </summary>
        public void ToggleDisplayDirectMode(bool enable)
        {
            var displayDetectorData = _device.GetDisplayDetectorData();
            var vendorId = displayDetectorData.LeftPanel.ManufacturerId!;

            NvApiDllWrapper.SetDirectMode(vendorId, enable);

            var capability = NvApiDllWrapper.GetCapability(vendorId);
            bool result = (capability == DirectModeCapability.Enabled);

            if (enable != result)
            {
                throw new SetDirectModeException(result);
            }
            DirectModeChanged?.Invoke(this, new ValueChangedEventArgs<bool>(result));            
        }
        /// <summary>
        /// Lists every non-empty EDID block from NvApiDllWrapper, with direct-mode blocks following
        /// ordinary ones; unlike GetDisplays there is no vendor filter here. VRG entries get their
        /// parsed serial appended in parentheses.
        /// </summary>
        public EdidNameBinaryDataPair[] GetDisplaysEdidNameBinaryDataPairs()
        {
            // get LEFT OR RIGHT panel EDIDs (expected both to have same vendor ID)
            List<EdidNameBinaryDataPair> edidNameBinaryDataPairs = new List<EdidNameBinaryDataPair>();

            var displayDetectorData = _device.GetDisplayDetectorData();
            var vendor_id = displayDetectorData.LeftPanel.ManufacturerId!;

            int cnt = 0;
            // Get display EDIDs
            var edidsArray = NvApiDllWrapper.GetDisplaysBytes(vendor_id, ref cnt);               

            // get EDID names from binary data
            for (int i = 0; i < cnt; i++)
            {
                var edidBytes = new byte[NvApiDllWrapper.EDIDSize];
                // cnt counts fixed-size blocks in the combined buffer, so block i starts at i ×
                // EDIDSize.
                Array.Copy(edidsArray, i * NvApiDllWrapper.EDIDSize, edidBytes, 0, NvApiDllWrapper.EDIDSize);

                // skip empty edids
                if (edidBytes[1] == 0 && edidBytes[2] == 0 && edidBytes[3] == 0)
                {
                    continue;
                }

                EDID edid = new EDID(edidBytes);

                string edidName = GetInfoFromEdidDescriptor(edid, "MonitorName");
                if (edid.ManufacturerCode == "VRG")
                {
                    edidName = edidName + " (" + ParseSNFromDisplay(edid) + ")";
                }

                edidNameBinaryDataPairs.Add(new EdidNameBinaryDataPair(edidName, edidBytes));
            }

            return edidNameBinaryDataPairs.ToArray();
        }
        /// <summary>
        /// Each EDID is tested against the left panel first, so one matching left is never counted
        /// as right; both flags stay false for an empty list.
        /// </summary>
        private void FindVRGDisplays(List<EDID> edids, DisplayDetectorData displayDetectorData, out bool leftFound, out bool rightFound)
        {
            leftFound = false;
            rightFound = false;

            foreach (var edid in edids)
            {
                if (IsVrgDisplay(edid, displayDetectorData.LeftPanel))
                {
                    leftFound = true;
                }
                else if (IsVrgDisplay(edid, displayDetectorData.RightPanel))
                {
                    rightFound = true;
                }
            }
        }

        /// <summary>
        /// The tiled check comes first: exactly one panel found while either panel has tiled config
        /// enabled gives TiledMode. Otherwise none found gives NotDetected, only right gives
        /// LeftNotDetected, only left gives RightNotDetected, and both give Detected.
        /// </summary>
        private DisplaysStatus ResolveDisplayStatus(DisplayDetectorData displayDetectorData, bool leftFound, bool rightFound, bool tiledModeDetected = false)
        {
            DisplaysStatus result = DisplaysStatus.Detected;

            if (tiledModeDetected || (leftFound != rightFound && displayDetectorData != null && (displayDetectorData.LeftPanel.TiledConfigEnabled || displayDetectorData.RightPanel.TiledConfigEnabled)))
            {
                result = DisplaysStatus.TiledMode;
            }
            else if (!rightFound && !leftFound)
            {
                result = DisplaysStatus.NotDetected;
            }
            else if (!leftFound)
            {
                result = DisplaysStatus.LeftNotDetected;

            }
            else if (!rightFound)
            {
                result = DisplaysStatus.RightNotDetected;
            }

            return result;
        }
        /// <summary>
        /// Enables each unattached display whose registry EDID is VRG and whose parsed serial
        /// equals deviceSn, at its preferred setting at the origin without applying yet;
        /// ApplySavedSettings then runs once if any was enabled. Any failure, including serial
        /// parsing, is rethrown wrapped.
        /// </summary>
        private void StartDisabledDisplays(string deviceSn) {
            try{
                bool needToApply = false;

                UnAttachedDisplay[] displays = UnAttachedDisplay.GetUnAttachedDisplays().ToArray();

                if (displays.Length > 0)
                {
                    foreach (var display in displays)
                    {
                        EDID edid = GetEdidFromRegistry(display);

                        if (edid.ManufacturerCode == "VRG" && ParseSNFromDisplay(edid) == deviceSn)
                        {
                            needToApply = true;
                            display.Enable(new DisplaySetting(display.GetPreferedSetting(), new System.Drawing.Point()), false);
                        }
                    }
                    if (needToApply)
                        DisplaySetting.ApplySavedSettings();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Unable to start one of the displays", e);
            }
        }
    }
}
