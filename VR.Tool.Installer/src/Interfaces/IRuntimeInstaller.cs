using System.Threading.Tasks;
using VR.Tool.Installer.Models;

namespace VR.Tool.Installer.Interfaces
{
    /// <summary>
    /// Shared contract for components that can be installed, updated and removed, with every
    /// operation offered in blocking and async forms.
    /// </summary>
    public interface IRuntimeInstaller
    {
        /// <summary>
        /// Gets the installer status on a system.
        /// </summary>
        /// <returns>Returns the status of the installer since the last update/uninstall action.</returns>
        public InstallationStatus QueryStatus();
        /// <summary>
        /// Gets the installer status on a system.
        /// </summary>
        /// <returns>Returns the status of the installer since the last update/uninstall action.</returns>
        public Task<InstallationStatus> QueryStatusAsync();
        /// <summary>
        /// Uninstalls the runtime from the system.
        /// </summary>
        /// <returns>Returns the status of the uninstall process.</returns>
        public InstalledStatus Uninstall();
        /// <summary>
        /// Uninstalls the runtime from the system.
        /// </summary>
        /// <returns>Returns the status of the uninstall process.</returns>
        public Task<InstalledStatus> UninstallAsync();
        /// <summary>
        /// Installs the runtime to the system.
        /// </summary>
        /// <returns>Returns the status of the install process.</returns>
        public InstalledStatus Update();
        /// <summary>
        /// Installs the runtime to the system.
        /// </summary>
        /// <returns>Returns the status of the install process.</returns>
        public Task<InstalledStatus> UpdateAsync();
    }
}
