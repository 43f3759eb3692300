/*
 * Installs and toggles the SteamVR driver through the installer's "/select openvr" mode, and
 * tracks the driver folder inside the Steam install. Update installs, then reads Steam's install
 * path from the HKLM registry and saves the driver folder to Settings. Uninstall deletes that
 * saved folder directly, without calling the installer, and then clears the setting. Failures
 * become specific exceptions, except unexpected delete errors, which show an error popup.
 */
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Exceptions;
using VR.Tool.Installer.Interfaces;
using VR.Tool.Installer.Models;
using VR.Tool.Installer.Properties;
using DrariVia;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;

namespace VR.Tool.Installer.Installers;

[SupportedOSPlatform("windows")]
public sealed class SteamVRInstaller : BaseInstaller, ISteamVRInstaller
{
    private readonly ILogger<SteamVRInstaller> _logger;
    private readonly IPopupWindowProvider _popupWindowProvider;
    /// <summary>
    /// Driver location relative to the Steam install directory, combined with the registry path in
    /// Update.
    /// </summary>
    private readonly string _steamVrSteamFolder = Path.Combine("steamapps", "common", "SteamVR", "drivers", "elletor");

    public SteamVRInstaller(IClient client, ILogger<SteamVRInstaller> logger, IPopupWindowProvider popupWindowProvider) : base(client, logger)
    {
        _popupWindowProvider = popupWindowProvider;
        _logger = logger;
    }

    public override InstallationStatus QueryStatus()
    {
        return RunInstaller(arguments: "/status-query true /status-messages 3");
    }

    /// <summary>
    /// asAdmin is not forwarded, so runs start unelevated and elevate only through the
    /// ShutdownSteam retry in RunRenbeDex.
    /// </summary>
    public override InstallationStatus RunInstaller(string arguments = "", bool asAdmin = false)
    {
        return RunRenbeDex(arguments: "/select openvr " + arguments);
    }

    [SupportedOSPlatform("windows")]
    public override InstalledStatus Update()
    {
        var state = UpdateProgress();
        if (state.Status != ElletorInstallationStatus.Success)
        {
            // An install status other than Success aborts before any path lookup, and the
            // exception carries that status.
            throw new SteamVRInstallationException(state.Status);
        }

        try
        {
            var steamvrfolder = Path.Combine(GetSteamPathFromRegistry(), _steamVrSteamFolder);
            if (Directory.Exists(steamvrfolder))
            {
                Settings.Default.SteamVrInstallationPath = steamvrfolder;
                Settings.Default.Save();
                _logger.LogInformation("Saved SteamVR path to settings. Path: " + steamvrfolder);
            }
            else
            {
                // The folder path itself is the message; the NullReferenceException handler below
                // does not catch this exception, so it propagates.
                throw new SteamVrPathNotExistException(steamvrfolder);
            }
        }
        catch (NullReferenceException e)
        {
            // GetSteamPathFromRegistry signals a missing key or value with NullReferenceException,
            // which is rewrapped here.
            throw new SteamNotFoundException("Path to Steam was not found in registry", e);
        }

        return new InstalledStatus(true, state.Version);
    }

    public override InstallationStatus UpdateProgress()
    {
        return RunInstaller(
            arguments: "/install true /status-messages 3 ");
    }

    public override InstalledStatus Uninstall()
    {
        string steamPath = Settings.Default.SteamVrInstallationPath;

        try
        {
            // Directory.Delete throws ArgumentNullException for a null path and ArgumentException
            // for an empty one, and both map to the not-found exception. The setting is cleared
            // only after the delete succeeds.
            System.IO.Directory.Delete(steamPath, true);
            Settings.Default.SteamVrInstallationPath = string.Empty;
            Settings.Default.Save();
            _logger.LogInformation("Deleting SteamVR driver directory. Removed SteamVR path in properties.");
        }
        catch (Exception ex) when (ex is ArgumentNullException || ex is ArgumentException)
        {
            throw new SteamVrPathNotFoundException("SteamVR path is not set.", ex);
        }
        catch (DirectoryNotFoundException e)
        {
            throw new SteamVrPathNotExistException("SteamVR path does not exist.", e);
        }
        catch (Exception e)
        {
            // Other failures, such as access denied, leave the driver in place, so
            // InstalledStatus(true) is returned after the error popup.
            _logger.LogError(e, "Deleting SteamVR driver failed");
            _popupWindowProvider.ShowErrorAndWaitForClose("SteamVR driver uninstall failed. Try to run VR Tool with as administrator.", PopupButtonType.None, true);
            return new InstalledStatus(true);
            
        }


        return new InstalledStatus(false);
    }

    public EnabledStatus Enable(bool value)
    {
        var result = RunInstaller(
            "/set-open-vr true " +
            "/enable " + value.ToString().ToLower());

        // Enabling succeeds only on OpenVrEnabled. Disabling reports the driver as still enabled
        // for any status except OpenVrDisabled, so InstallFailure after Enable(false) gives
        // EnabledStatus(true).
        if (value)
        {
            return new EnabledStatus(result.Status == ElletorInstallationStatus.OpenVrEnabled, result.Version);
        }

        return new EnabledStatus(result.Status != ElletorInstallationStatus.OpenVrDisabled, result.Version);
    }

    public async Task<EnabledStatus> EnableAsync(bool value)
    {
        return await Task.Run(() => Enable(value));
    }

    public async Task<EnabledStatus> GetEnabledAsync()
    {
        var result = await QueryStatusAsync();
        return new EnabledStatus(result.Status == ElletorInstallationStatus.OpenVrEnabled, result.Version);
    }

    private string GetSteamPathFromRegistry()
    {
        // On a 64-bit OS this yields SOFTWARE\Wow6432Node\Valve\Steam\; otherwise Path.Combine
        // skips the empty segment, giving SOFTWARE\Valve\Steam\.
        string steamRegPath = Path.Combine("SOFTWARE", Environment.Is64BitOperatingSystem ? "Wow6432Node" : string.Empty,
                                  "Valve", "Steam") + Path.DirectorySeparatorChar;

        var steamRegKey = Registry.LocalMachine.OpenSubKey(steamRegPath);
        if (steamRegKey == null)
        {
            throw new NullReferenceException("Could not find registry sub key: " + steamRegPath);
        }

        var result = steamRegKey.GetValue("InstallPath");
        if (result == null)
        {
            throw new NullReferenceException("Could not find Steam folder path in registry. Value: InstallPath");
        }

        return result.ToString();
    }
}
