/*
 * Opens the SDK's settings window by loading its GUI library from the common application data
 * folder, initialising it and showing the window.
 */
using System;
using ElletorSdk;

namespace RenbeDex
{
    /// <summary>
    /// Opens the runtime settings window of the installed Elletor SDK (sdk\elletorSdkGui.dll).
    /// </summary>
    static class VrgRuntimeSettings
    {
        private static readonly string SdkGuiPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg\sdk\elletorSdkGui.dll";

        /// <summary>
        /// The steps run in this order, and the first one that fails gives its own status; later
        /// steps are not tried.
        /// </summary>
        public static InstallationStatus OpenRuntimeSettings()
        {
            if (!ElletorSdkGui.Load(SdkGuiPath))
            {
                return InstallationStatus.FAILLOADDLL;
            }
            if (!ElletorSdkGui.Init())
            {
                return InstallationStatus.FAILINITSDK;
            }
            if (!ElletorSdkGui.ShowSettings())
            {
                return InstallationStatus.FAILSHOWSETTINGS;
            }
            return InstallationStatus.SUCCESS;
        }
    }
}
