using System.Threading.Tasks;
using VR.Tool.Installer.Models;

namespace VR.Tool.Installer.Interfaces
{
    /// <summary>
    /// Unlike the OpenXR installer, it can also report whether the driver is currently enabled.
    /// </summary>
    public interface ISteamVRInstaller: IRuntimeInstaller
    {
        /// <summary>
        /// Enables/disables the SteamVR driver.
        /// </summary>
        public EnabledStatus Enable(bool value);
        /// <summary>
        /// Enables/disables the SteamVR driver.
        /// </summary>
        public Task<EnabledStatus> EnableAsync(bool value);
        /// <summary>
        /// Gets the status whether the SteamVR driver is enabled or not.
        /// </summary>
        public Task<EnabledStatus> GetEnabledAsync();
    }
}
