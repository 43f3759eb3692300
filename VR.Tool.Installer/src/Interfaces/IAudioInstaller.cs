using System.Threading.Tasks;
using VR.Tool.Installer.Models;


namespace VR.Tool.Installer.Interfaces
{
    /// <summary>
    /// Covers only status and update; unlike the runtime installers it has no uninstall or
    /// synchronous calls.
    /// </summary>
    public interface IAudioInstaller
    {
        /// <summary>
        /// Checks whether g-Audio is installed on a system.
        /// </summary>
        public Task<InstallationStatus> QueryStatusAsync();
        /// <summary>
        /// Updates g-Audio.
        /// </summary>
        public Task<InstallationStatus> UpdateAsync();
    }

}
