/*
 * Routes audio-driver actions through the base installer's RunRenbeDexInternal, prefixing "/select
 * audio " to every argument string; uninstalling always throws NotSupportedException.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using VR.Tool.Installer.Interfaces;
using VR.Tool.Installer.Models;
using DrariVia;

namespace VR.Tool.Installer.Installers
{
    
    public class AudioInstaller : BaseInstaller,IAudioInstaller
    {
        public AudioInstaller(IClient client, ILogger<AudioInstaller> logger) : base(client, logger)
        {
            
        }
        
        public override InstallationStatus QueryStatus()
        {
            return RunInstaller("/check-install true ", false);
        }
        
        public override InstallationStatus RunInstaller(string arguments = "", bool asAdmin = false)
        {
            // For example, QueryStatus sends "/select audio /check-install true " without
            // elevation.
            return RunRenbeDexInternal("/select audio " + arguments, asAdmin);
        }

        public override InstalledStatus Uninstall()
        {
            throw new NotSupportedException("Uninstalling the audio driver is not supported.");
        }

        /// <summary>
        /// Runs the blocking elevated install on a thread-pool task so the awaiting caller's thread
        /// is not held.
        /// </summary>
        async Task<InstallationStatus> IAudioInstaller.UpdateAsync()
        {
            return await Task.Run(() => RunInstaller("/install true", true));
        }
    }
	
}
