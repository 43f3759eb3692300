using System.Threading.Tasks;
using VR.Tool.Installer.Models;

namespace VR.Tool.Installer.Interfaces
{
    /// <summary>
    /// Standalone contract with no uninstall, and Update returns InstallationStatus rather than
    /// InstalledStatus.
    /// </summary>
    public interface IElletorServiceInstaller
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
        /// Installs the service to the system.
        /// </summary>
        /// <returns>Returns the status of the install process.</returns>
        public InstallationStatus Update();
        /// <summary>
        /// Installs the service to the system.
        /// </summary>
        /// <returns>Returns the status of the install process.</returns>
        public Task<InstallationStatus> UpdateAsync();
    }
}
