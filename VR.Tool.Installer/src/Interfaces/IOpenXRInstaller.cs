using System.Threading.Tasks;
using VR.Tool.Installer.Models;

namespace VR.Tool.Installer.Interfaces
{
    /// <summary>
    /// Adds enabling and disabling on top of install, update and uninstall.
    /// </summary>
    public interface IOpenXRInstaller : IRuntimeInstaller
    {
        /// <summary>
        /// Enables/disables the OpenXR runtime.
        /// </summary>
        public EnabledStatus Enable(bool value);
        /// <summary>
        /// Enables/disables the OpenXR runtime.
        /// </summary>
        public Task<EnabledStatus> EnableAsync(bool value);
    }
}
