/*
 * Installs, checks, toggles and removes the parts of a VR headset setup on Windows: a SteamVR
 * (OpenVR) driver under the SteamVR drivers folder, and an SDK, a background service and an OpenXR
 * runtime under the \vrg folder in common application data. Setup handles status queries, installs
 * and enable toggles, and Delete handles removal; both branch on Enums.Installer. Payloads come
 * from embedded Deflate-compressed resources, read with BinaryReader as a count followed by name
 * and data pairs. CheckNeedUpdate and Install read these resources in the same order. For OpenVR
 * the SteamVR folder must be resolved before SetupPaths, because every driver path and the
 * steamvr.vrsettings location is built from the static SteamVRpath. Several steps edit SteamVR's
 * JSON settings files in place, and every message box goes through ProcessMessage, which filters
 * by the static level each Setup call stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using vrglhWrapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO.Compression;
using Ookii.Dialogs.Wpf;
using RenbeDex.Entities;

namespace RenbeDex
{
    /// <summary>
    /// Instance fields hold paths that only SetupPaths fills in, so the private helpers work only
    /// after Setup has called it. The static fields are shared by every instance.
    /// </summary>
    public class ElletorSetup
    {
        // SteamVRpath is fetched from VRGopenVRConfigFilePath file, otherwise it is set during the execution and after that it is saved in VRGopenVRConfigFilePath file.
        private static string SteamVRpath = null;
        /// <summary>
        /// Roaming application data folder for this tool's own settings. It ends with a backslash
        /// so file names can be appended directly, as VRGopenVRConfigFilePath does.
        /// </summary>
        private static readonly string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\VRG\";
        /// <summary>
        /// JSON file that remembers the accepted SteamVR folder.
        /// GetSteamVRPathFromELLETORConfigFile creates it with default content when absent and
        /// reads it before any other source during path resolution.
        /// </summary>
        public static string VRGopenVRConfigFilePath = appDataFolder + @"VRGopenVRConfig.json";
        /// <summary>
        /// Subfolders relative to steamDriverPath. CheckNeedUpdate reports an update when any of
        /// them is missing, and Install creates any that are missing.
        /// </summary>
        private readonly string[] folders = { @"bin", @"bin\win64", @"resources", @"resources\icons", @"resources\settings" };
        /// <summary>
        /// Relative location of vrserver.exe, used to recognise a SteamVR folder. It starts with a
        /// backslash, so a candidate ending in one yields a doubled separator, which Windows path
        /// handling accepts.
        /// </summary>
        private const string VRServerPath = @"\bin\win64\vrserver.exe";
        /// <summary>
        /// Driver root inside SteamVR, ending in a backslash. steamDriverPath64,
        /// steamDriverIconsPath and the settings paths are built on it.
        /// </summary>
        private string steamDriverPath;
        private string steamDriverPath64;
        private string steamDriverIconsPath;
        private string vrDriverManifestPath;
        /// <summary>
        /// SteamVR's own lighthouse driver manifest, read by IsLighthouseActive and rewritten by
        /// SetupLighthouse.
        /// </summary>
        private string lighthousePath;
        /// <summary>
        /// Holds the \vrg folder under common application data. It is the root for the SDK, OpenXR
        /// and service files and does not depend on SteamVRpath.
        /// </summary>
        private string lighthouseOldVerPath;
        private string openXrPath;
        private string elletorSdkPath;
        /// <summary>
        /// The five driver targets, in the exact order their entries appear at the start of
        /// archive_ovr. Install and CheckNeedUpdate pair them with archive entries by position, not
        /// by stored name.
        /// </summary>
        private string[] files;
        private string settingsFile;
        private string settingsConfigJsonFile;
        private string settingsVRResourcesJsonFile;
        /// <summary>
        /// Last driver settings JSON written by SetOpenVr.
        /// </summary>
        private string settings;
        /// <summary>
        /// Location of SteamVR's user steamvr.vrsettings, chosen by ResolveSteamVRConfigPath. The
        /// unblock, enable and status helpers treat a missing file as nothing to do.
        /// </summary>
        private string steamVRSettingsFile;
        /// <summary>
        /// Message filter level. Because it is static, the level from the latest Setup call on any
        /// instance applies, and Delete uses whichever level was set last.
        /// </summary>
        private static Enums.StatusMessageAllow statusMessages;

        /// <summary>
        /// Deletes all files related to the driver and gui installer.
        /// </summary>
        public InstallationStatus Delete(Enums.Installer installerType)
        {
            // Each case removes one component and reports UNINSTALLFAILURE when a checked step
            // fails. Any other installer type falls through to the final return.
            switch (installerType)
            {
                // Removes the SDK payload: the mr, iotr and bindings folders and the top-level
                // files of \vrg\sdk. These folder names differ in case from those Install creates
                // but match on a default case-insensitive Windows file system. Files in subfolders
                // such as sdk\config, and the warping folder, are left in place.
                case Enums.Installer.SDK:
                    // Path from where to delete items
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg";
                    if (System.IO.Directory.Exists(path + @"\MR"))
                        System.IO.Directory.Delete(path + @"\MR", true);
                    if (System.IO.Directory.Exists(path + @"\IOTR"))
                        System.IO.Directory.Delete(path + @"\IOTR", true);
                    if (System.IO.Directory.Exists(path + @"\bindings"))
                        System.IO.Directory.Delete(path + @"\bindings", true);
                    if (System.IO.Directory.Exists(path + @"\sdk"))
                    {
                        string[] Files = System.IO.Directory.GetFiles(path + @"\sdk");

                        try
                        {
                            // Each file name after the last backslash is lowercased and compared
                            // against the six binaries that the SVC case deletes, so SDK removal
                            // leaves the service binaries alone. For example,
                            // ...\sdk\ElletorDevSvc.exe becomes elletordevsvc.exe and is kept.
                            foreach (string filen in Files)
                                if (filen.ToLower().Substring(filen.LastIndexOf('\\') + 1) != "elletordevsvc.exe" &&
                                    filen.ToLower().Substring(filen.LastIndexOf('\\') + 1) != "elletorrrc.dll" &&
                                    filen.ToLower().Substring(filen.LastIndexOf('\\') + 1) != "elletordcc.dll" &&
                                    filen.ToLower().Substring(filen.LastIndexOf('\\') + 1) != "elletorrrsvc.exe" &&
                                    filen.ToLower().Substring(filen.LastIndexOf('\\') + 1) != "devicecomms.dll" &&
                                    filen.ToLower().Substring(filen.LastIndexOf('\\') + 1) != "elletorpayloads.dll")
                                    System.IO.File.Delete(filen);
                        }
                        catch (Exception e)
                        {
                            // A failed delete, such as a file held open by a running process,
                            // stops the loop and leaves the remaining files in place.
                            return InstallationStatus.UNINSTALLFAILURE;
                        }
                    }
                    return InstallationStatus.SUCCESS;
                // The service is stopped before it is uninstalled and before its binaries are
                // deleted, since Windows refuses to delete an executable that is still running.
                case Enums.Installer.SVC:
                    // Stopping service
                    if (Service.CheckRunning())
                        if (!Service.TurnOff())
                            return InstallationStatus.UNINSTALLFAILURE;

                    // Uninstalling service
                    path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg";
                    // Service.Uninstall receives the \vrg root, the same folder the install path
                    // in Setup passes through lighthouseOldVerPath.
                    if (!Service.Uninstall(path))
                    {
                        return InstallationStatus.UNINSTALLFAILURE;
                    }
                    //deleting binaries
                    try
                    {
                        // File.Delete does not throw for a missing file, so a partly removed
                        // service still proceeds. A locked or protected file aborts with
                        // UNINSTALLFAILURE before the folder is removed.
                        File.Delete(path + @"\sdk\elletorDevSvc.exe");
                        File.Delete(path + @"\sdk\devicecomms.dll");
                        File.Delete(path + @"\sdk\elletorRrSvc.exe");
                        File.Delete(path + @"\sdk\elletorRrc.dll");
                        File.Delete(path + @"\sdk\elletorDcc.dll");
                        File.Delete(path + @"\sdk\elletorPayloads.dll");
                    }
                    catch
                    {
                        return InstallationStatus.UNINSTALLFAILURE;
                    }
                    // Deleting folders
                    try { System.IO.Directory.Delete(path, true); }
                    catch { }
                    // Reached even if the recursive delete of the whole \vrg tree (sdk and oxr
                    // included) failed, so leftovers still give SUCCESS.
                    return InstallationStatus.SUCCESS;

                // OpenXR is disabled before its files are removed, and success is judged by the
                // oxr folder no longer existing.
                case Enums.Installer.OPENXR:

                    path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg";

                    if (OpenXR.IsEnabled(path))
                    {
                        OpenXR.Disable(path);
                    }

                    if (System.IO.Directory.Exists(path + @"\oxr"))
                    {
                        // This case has no try block, so a delete failure throws out of Delete to
                        // the caller.
                        System.IO.Directory.Delete(path + @"\oxr", true);
                    }

                    if (System.IO.Directory.Exists(path + @"\oxr"))
                    {
                        return InstallationStatus.UNINSTALLFAILURE;
                    }

                    return InstallationStatus.SUCCESS;
            }

            return InstallationStatus.UNINSTALLFAILURE;
        }

        /// <summary>
        /// Handle processes related to OpenVR.
        /// </summary>
        public InstallationStatus Setup(Enums.Installer installerType, bool enable = false, Enums.StatusMessageAllow statusMsg = Enums.StatusMessageAllow.ALL, bool statusQuery = false, bool openVrStatus = false, bool doInstall = false, bool checkInstall = false)
        {
            // Stored first, so messages from path resolution and updates below already follow the
            // caller's filter.
            statusMessages = statusMsg;

            // SDK_DEV is not handled and always reports INSTALLFAILURE.
            if (installerType == Enums.Installer.SDK_DEV)
            {
                return InstallationStatus.INSTALLFAILURE;
            }

            // For the service, checkInstall takes precedence over statusQuery, which takes
            // precedence over doInstall; with none set the result is INSTALLFAILURE. SetupPaths is
            // needed here only for lighthouseOldVerPath, the \vrg root passed to Service.
            if (installerType == Enums.Installer.SVC)
            {
                this.SetupPaths();
                if (checkInstall)
                {
                    // Outdated binaries take priority over an installed service, and a missing
                    // service also reports NEEDSUPDATE, so SUCCESS means installed and current.
                    if (Service.CheckBinsNeedUpdate(lighthouseOldVerPath))
                    {
                        return InstallationStatus.NEEDSUPDATE;
                    }

                    else if (Service.CheckInstalled())
                    {
                        return InstallationStatus.SUCCESS;
                    }

                    else
                    {
                        return InstallationStatus.NEEDSUPDATE;
                    }
                }
                else if (statusQuery)
                {
                    // Installed services report running or not running. An absent service reports
                    // NEEDSUPDATE.
                    if (Service.CheckInstalled())
                    {
                        if (!Service.CheckRunning())
                        {
                            return InstallationStatus.SERVICENOTRUNNING;
                        }
                        return InstallationStatus.SERVICERUNNING;
                    }
                    return InstallationStatus.NEEDSUPDATE;
                }
                else if (doInstall)
                {

                    // A running service is stopped before Update replaces its binaries, then
                    // Install registers it. A false result from either step reports
                    // INSTALLFAILURE.
                    if (Service.CheckInstalled() && Service.CheckRunning())
                    {
                        Service.TurnOff();
                    }
                    if (Service.Update(lighthouseOldVerPath))
                    {
                        if (!Service.Install(lighthouseOldVerPath))
                        {
                            return InstallationStatus.INSTALLFAILURE;
                        }
                        else
                        {
                            return InstallationStatus.SUCCESS;
                        }
                    }
                    else
                    {
                        return InstallationStatus.INSTALLFAILURE;
                    }

                }

                return InstallationStatus.INSTALLFAILURE;
            }
            else if (installerType == Enums.Installer.SDK)
            {
                // The SDK needs no SteamVR path. SetupPaths supplies the \vrg root used by
                // CheckNeedUpdate and Install.
                this.SetupPaths();

                // Any status request or install check compares the installed SDK files with the
                // embedded archive: NEEDSUPDATE if CheckNeedUpdate finds a difference, else
                // SUCCESS.
                if (checkInstall || (statusQuery && installerType == Enums.Installer.SDK))
                {
                    // Check the driver is out of date
                    if (CheckNeedUpdate(installerType))
                    {
                        return InstallationStatus.NEEDSUPDATE;
                    }

                    return InstallationStatus.SUCCESS;
                }

                else if (doInstall)
                {
                    return Install(installerType);
                }

                return InstallationStatus.INSTALLFAILURE;

            }
            else if (installerType == Enums.Installer.OPENXR)
            {
                this.SetupPaths();

                // Unlike the service branch, doInstall is tested first here, so an install request
                // ignores the query flags.
                if (doInstall)
                {
                    return Install(installerType);
                }
                else if (statusQuery || checkInstall)
                {
                    // Outdated DLL versions and a missing runtime JSON both report NEEDSUPDATE.
                    // Only a current install reports whether the runtime is enabled.
                    if (CheckNeedUpdate(installerType))
                    {
                        return InstallationStatus.NEEDSUPDATE;
                    }

                    if (!OpenXR.CheckJson(lighthouseOldVerPath))
                    {
                        return InstallationStatus.NEEDSUPDATE;
                    }

                    if (OpenXR.IsEnabled(lighthouseOldVerPath))
                    {
                        return InstallationStatus.OPENXRENABLED;
                    }
                    else
                    {
                        return InstallationStatus.OPENXRDISABLED;
                    }
                }
                else if(!doInstall && !checkInstall && !statusQuery)
                {
                    if (!OpenXR.CheckJson(lighthouseOldVerPath))
                    {
                        return InstallationStatus.NEEDSUPDATE;
                    }

                    if (enable)
                    {
                        OpenXR.Enable(lighthouseOldVerPath);
                    }
                    else
                    {                        
                        OpenXR.Disable(lighthouseOldVerPath);
                    }

                    return InstallationStatus.SUCCESS;
                }

                return InstallationStatus.INSTALLFAILURE;
            }
            else if (installerType == Enums.Installer.OPENVR)
            {
                // SteamVRpath must be resolved before SetupPaths, because every driver path and
                // the settings file location are built from it. Passing statusQuery keeps
                // ResolveSteamVRpath from opening the folder dialog.
                if (!ResolveSteamVRpath(statusQuery))
                {
                    ProcessMessage("SteamVR installation was not found.", "SteamVR not found", MessageBoxButton.OK, MessageBoxImage.Error);
                    return InstallationStatus.STEAMVRNOTPRESENT;

                }

                SetupPaths();
                // CheckNeedUpdate for OpenVR first rewrites steamvr.vrsettings through
                // ProcessDriverUnblock, so even a status query can modify SteamVR settings.
                if ((checkInstall || statusQuery) && CheckNeedUpdate(installerType))
                {
                    ProcessMessage("OpenVR driver needs update.", "Old driver found", MessageBoxButton.OK, MessageBoxImage.Information);
                    return InstallationStatus.NEEDSUPDATE;
                }

                // Success is judged by running CheckNeedUpdate again rather than by Install's
                // status. Any exception, for example from a driver file locked by a running
                // SteamVR, is reported as SHUTDOWNSTEAM.
                if (doInstall)
                {
                    try
                    {
                        Install(installerType);
                        // requireHmd must be false before the re-check, because CheckNeedUpdate
                        // treats requireHmd true as outdated.
                        if (ProcessRequireHMD() == InstallationStatus.REQUIREHMDSETUPFAILURE)
                        {
                            return InstallationStatus.REQUIREHMDSETUPFAILURE;
                        }

                        if (CheckNeedUpdate(installerType))
                        {
                            ProcessMessage("Update failure. Try running the installer with admin permissions.", "Update failure", MessageBoxButton.OK, MessageBoxImage.Error);
                            return InstallationStatus.INSTALLFAILURE;
                        }
                        else
                        {
                            ProcessMessage("Update successful.", "Update successful", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    catch
                    {
                        ProcessMessage("Update failure. Try shutting down Steam client, otherwise try running the installer with admin permissions.", "Update failure", MessageBoxButton.OK, MessageBoxImage.Error);
                        return InstallationStatus.SHUTDOWNSTEAM;
                    }
                }

                // An install that also sets statusQuery goes on to report the enable state.
                if (statusQuery)
                {
                    if (!IsOpenVrEnabled())
                    {
                        return InstallationStatus.OPENVRDISABLED;
                    }
                    else
                    {
                        return InstallationStatus.OPENVRENABLED;
                    }
                }

                // Without openVrStatus the call ends by making sure SteamVR does not require a
                // headset, returning SUCCESS or REQUIREHMDSETUPFAILURE. A plain doInstall also
                // finishes here.
                if (!openVrStatus)
                {
                    return ProcessRequireHMD();
                }

                // With openVrStatus set, enable switches the driver on or off in SteamVR settings
                // and rewrites its settings files. A write failure is reported as SHUTDOWNSTEAM.
                try
                {
                    SetOpenVr(enable);
                }
                catch
                {
                    ProcessMessage("Update failure. Try shutting down Steam client, otherwise try running the installer with admin permissions.", "Update failure", MessageBoxButton.OK, MessageBoxImage.Error);
                    return InstallationStatus.SHUTDOWNSTEAM;
                }
                if (!enable)
                    return InstallationStatus.OPENVRDISABLED;
                else
                {
                    return InstallationStatus.OPENVRENABLED;
                }
            }

            // Reached only for installer types not handled above.
            return InstallationStatus.INSTALLFAILURE;
        }

        /// <summary>
        /// Check if Steam is installed
        /// </summary>
        private bool IsSteamInstalled()
        {
            // Steam counts as installed only when Steam.exe exists in the folder the registry
            // reports. The registry is read a second time for that check.
            if (GetSteamPathFromRegistry() == null) return false;
            else return File.Exists(GetSteamPathFromRegistry() + "\\Steam.exe");
        }

        /// <summary>
        /// Gets steam installation path from registry
        /// </summary>
        /// <returns>Installation path or null if can't be read (not installed)</returns>
        private string GetSteamPathFromRegistry()
        {
            // On a 64-bit OS the key is read from the Wow6432Node branch, the 32-bit registry
            // view, giving SOFTWARE\Wow6432Node\Valve\Steam\.
            string folder = Environment.Is64BitOperatingSystem ? @"Wow6432Node\" : "";
            string subfolder = folder + @"Valve\Steam\";
            try
            {
                // A missing key makes OpenSubKey return null and a missing value makes GetValue
                // return null. Either way the chained call throws and the catch turns it into
                // null.
                return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + subfolder).GetValue("InstallPath").ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Set steamvr settings file after detecting steamvr alternate config location
        /// </summary>
        /// <returns>true if a new config folder location was found</returns>
        private bool ResolveSteamVRConfigPath()
        {
            // When SteamVR's openvrpaths.vrpath exists, its first config entry names the settings
            // folder. An empty config list makes First throw, out through SetupPaths.
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\openvr\openvrpaths.vrpath"))
            {
                OpenVrConfig OVRconf = JsonConvert.DeserializeObject<OpenVrConfig>(File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\openvr\openvrpaths.vrpath"));

                steamVRSettingsFile = OVRconf.config.First() + @"\steamvr.vrsettings";
                return true;
            }
            else
            {
                // Falls back to three levels above SteamVRpath: C:\Steam\steamapps\common\SteamVR\
                // resolves to C:\Steam\config\steamvr.vrsettings. SetupPaths ignores the returned
                // flag.
                this.steamVRSettingsFile = ElletorSetup.SteamVRpath + @"\..\..\..\config\steamvr.vrsettings";
                return false;
            }
        }

        /// <summary>
        /// Seek for SteamVR path in VRGopenVRConfigFilePath, Steam path or in standard installation path.
        /// </summary>
        /// <returns>true if it founds SteamVR path on VRGopenVRConfigFilePath, registry or default.</returns>
        private bool ResolveSteamVRpath(bool statusQuery)
        {
            //check VRGopenVRConfigFilePath
            string result = GetSteamVRPathFromELLETORConfigFile();
            // A path remembered in the config file wins. It has already been checked for
            // vrserver.exe and given a trailing backslash.
            if (result != null && result != "")
            {
                ElletorSetup.SteamVRpath = result;
                return true;
            }

            //check Steam reg => steamFolder/steamapps/common/SteamVR
            string steamPath = GetSteamPathFromRegistry();
            if (steamPath != null)
            {
                // The registry candidate gets a trailing backslash, which SetupPaths relies on
                // when it appends drivers\elletor\.
                ElletorSetup.SteamVRpath = steamPath + @"\steamapps\common\SteamVR\";
                if (File.Exists(ElletorSetup.SteamVRpath + VRServerPath))
                {
                    // Each accepted candidate is stored through saveSteamVrPath, and SteamVRpath
                    // takes the value it returns, so the next run finds it in the config file.
                    ElletorSetup.SteamVRpath = VRGopenVRConfigFile.saveSteamVrPath(ElletorSetup.SteamVRpath);
                    return true;
                }
            }

            //check openvr path file
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\openvr\openvrpaths.vrpath"))
            {
                // The first runtime entry is used as written. First throws on an empty runtime
                // list.
                OpenVrConfig OVRconf = JsonConvert.DeserializeObject<OpenVrConfig>(File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\openvr\openvrpaths.vrpath"));
                if (File.Exists(OVRconf.runtime.First() + VRServerPath))
                {
                    ElletorSetup.SteamVRpath = OVRconf.runtime.First();
                    ElletorSetup.SteamVRpath = VRGopenVRConfigFile.saveSteamVrPath(ElletorSetup.SteamVRpath);
                    return true;
                }
            }

            //check default location
            ElletorSetup.SteamVRpath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Steam\steamapps\common\SteamVR\";
            if (File.Exists(ElletorSetup.SteamVRpath + VRServerPath))
            {
                ElletorSetup.SteamVRpath = VRGopenVRConfigFile.saveSteamVrPath(ElletorSetup.SteamVRpath);
                return true;
            }
            // The dialog is offered only outside status queries. A cancelled dialog, or a folder
            // without bin\win64\vrserver.exe, returns false and leaves SteamVRpath at the rejected
            // value.
            if (!statusQuery)
            {
                //ask the user for a directory                        
                ProcessMessage("SteamVR installation was not found. Please set it manually.", "SteamVR not found", MessageBoxButton.OK, MessageBoxImage.Warning);

                VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog();
                folderBrowserDialog.ShowDialog();
                ElletorSetup.SteamVRpath = folderBrowserDialog.SelectedPath;

                if (File.Exists(ElletorSetup.SteamVRpath + VRServerPath))
                {
                    ElletorSetup.SteamVRpath = VRGopenVRConfigFile.saveSteamVrPath(ElletorSetup.SteamVRpath);
                    return true;
                }
                else
                    return false;
            }
            // Reached only for status queries after every automatic candidate failed. SteamVRpath
            // then holds the Program Files (x86) guess.
            return false;
        }

        /// <summary>
        /// Gets steam VR path provided by the user if it has been set before from VRGopenVRConfigFilePath file.
        /// </summary>
        /// <returns>SteamVR path that was set by the user. Returns null if this path has not been set</returns>
        protected string GetSteamVRPathFromELLETORConfigFile()
        {
            // Creates the roaming VRG folder, the parent folder of VRGopenVRConfigFilePath.
            if (!Directory.Exists(appDataFolder))
                Directory.CreateDirectory(appDataFolder);

            // On first run a default config object is persisted, and null sends the caller on to
            // the registry and default locations.
            if (!File.Exists(VRGopenVRConfigFilePath))
            {
                VRGopenVRConfigFile elletorFile = new VRGopenVRConfigFile();
                elletorFile.persist();
                return null;
            }

            VRGopenVRConfigFile steamVrPathConfig = JsonConvert.DeserializeObject<VRGopenVRConfigFile>(File.ReadAllText(VRGopenVRConfigFilePath));
            // The stored folder is accepted only while vrserver.exe exists below it.
            if (File.Exists(steamVrPathConfig.steamVRPath + VRServerPath))
            {
                // Adds a trailing backslash and saves it (D:\SteamVR becomes D:\SteamVR\), because
                // SetupPaths appends names without a separator.
                if (!steamVrPathConfig.steamVRPath.EndsWith("\\"))
                {
                    steamVrPathConfig.steamVRPath += "\\";
                    steamVrPathConfig.persist();
                }


                return steamVrPathConfig.steamVRPath;
            }
            else
            {
                // Warns only when a non-empty stored path no longer holds SteamVR. An empty or
                // null entry, as in a fresh file, returns null silently.
                if (steamVrPathConfig.steamVRPath != null && steamVrPathConfig.steamVRPath != "")
                {
                    ProcessMessage("SteamVR installation was not found in specified location. Trying to find in default locations.", "SteamVR not found", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                return null;
            }
        }

        /// <summary>
        /// Adds an Allow rule for the Everyone group (WorldSid) to dirName, inheritable by
        /// subfolders and files. NoPropagateInherit limits that inheritance to direct children. Any
        /// failure returns false, including a missing folder, which the throw below sends into the
        /// catch.
        /// </summary>
        private bool EveryAccess(string dirName)
        {
            try
            {
                if (!System.IO.Directory.Exists(dirName))
                {
                    throw new Exception(String.Format("Directory {0} doesn't exist.", dirName));
                }
                DirectoryInfo di = new DirectoryInfo(dirName);
                // Get a directory security object that describes the
                // set of access control and audit control rules applied
                // to the directory.
                DirectorySecurity ds = di.GetAccessControl();

                // Add the FileSystemAccessRule to the security settings: everyone may read, run and
                // add files, but not delete or replace the installed ones.
                ds.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.ReadAndExecute | FileSystemRights.Write, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));

                // Set the access control on the directory
                di.SetAccessControl(ds);
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Initializes the datapath variables.
        /// </summary>
        private void SetupPaths()
        {
            // All driver paths assume SteamVRpath ends with a backslash. With C:\S\SteamVR\ the
            // driver root is C:\S\SteamVR\drivers\elletor\ and binaries go to
            // ...\drivers\elletor\bin\win64\. A null SteamVRpath, as in the SDK and service
            // branches, concatenates as an empty string.
            this.steamDriverPath = SteamVRpath + @"drivers\elletor\";
            this.steamDriverPath64 = steamDriverPath + @"bin\win64\";
            this.steamDriverIconsPath = steamDriverPath + @"resources\icons\";
            this.vrDriverManifestPath = SteamVRpath + @"drivers\elletor\driver.vrdrivermanifest";
            // Paths that add a leading backslash to a folder ending in one get a doubled
            // separator, which Windows path handling tolerates.
            this.lighthousePath = SteamVRpath + @"\drivers\lighthouse\driver.vrdrivermanifest";
            // Component root under common application data, independent of SteamVR.
            this.lighthouseOldVerPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg";
            this.elletorSdkPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg\sdk\";
            this.settingsConfigJsonFile = steamDriverPath + @"\resources\settings\config.json";
            // Order must match the first five entries of archive_ovr.
            this.files = new[] { steamDriverPath64 + "hmd64.dll", steamDriverPath64 + "driver_elletor.dll", settingsConfigJsonFile, steamDriverPath64 + "elletor_embree3.dll", steamDriverPath64 + "elletor_opencv_world440.dll" };
            this.settingsFile = steamDriverPath + @"\resources\settings\default.vrsettings";
            this.settingsVRResourcesJsonFile = steamDriverPath + @"\resources\driver.vrresources";
            // Runs after the driver paths are set and fills steamVRSettingsFile from
            // openvrpaths.vrpath or from SteamVRpath.
            this.ResolveSteamVRConfigPath();
        }

        /// <summary>
        /// Logic that checks if the driver is updated on the system.
        /// </summary>
        private bool CheckNeedUpdate(Enums.Installer installer)
        {
            // For OpenVR, SteamVR settings are first brought into the required state, then any
            // missing driver folder reports an update.
            if (installer == Enums.Installer.OPENVR)
            {
                ProcessDriverUnblock();

                if (!System.IO.Directory.Exists(this.steamDriverPath))
                    return true;
                foreach (string i in folders)
                {
                    if (!System.IO.Directory.Exists(this.steamDriverPath + i))
                        return true;
                }
            }

            if (installer == Enums.Installer.OPENVR)
            {
                // archive_ovr starts with an entry count, skipped here, then name and data pairs.
                // Only the first five pairs are read, one per entry of files, and each data block
                // (the one Install would write there) goes with its target path to
                // Utils.CheckFileNeedsUpdate.
                BinaryReader ms = new BinaryReader(new DeflateStream(new MemoryStream(RenbeDex.Properties.Resources.archive_ovr), CompressionMode.Decompress));
                ms.ReadInt32();

                foreach (string i in files)
                {
                    string checkSumArch = ms.ReadString();
                    byte[] checkSum = Utils.ReadMem(ms);
                    if (Utils.CheckFileNeedsUpdate(i, checkSum))
                    {
                        return true;
                    }
                }

                ms.Close();

                // The generated settings, manifest, config and resources files must all exist.
                if (!File.Exists(settingsFile) || !File.Exists(vrDriverManifestPath) || !File.Exists(settingsConfigJsonFile) || !File.Exists(settingsVRResourcesJsonFile))
                {
                    return true;
                }

                // Defaults to true, so an unreadable SteamVR default.vrsettings
                // (GetVrSettingsContent returning null, or no steamvr section) counts as needing
                // an update.
                bool requireHMD = true;

                try
                {
                    requireHMD = GetVrSettingsContent()["steamvr"].Value<bool>("requireHmd");
                }
                catch { }

                // Outdated while the lighthouse manifest still has alwaysActivate true or SteamVR
                // still requires a headset. A missing lighthouse manifest throws from here to the
                // caller.
                return IsLighthouseActive() || requireHMD;
            }
            else if (installer == Enums.Installer.SDK)
            {
                // The SDK archive begins with a file-version block that SkipFileVersions moves
                // past, then a count and name and data pairs.
                BinaryReader ms = new BinaryReader(new DeflateStream(new MemoryStream(RenbeDex.Properties.Resources.archive), CompressionMode.Decompress));
                Utils.SkipFileVersions(ms);
                Int32 count = ms.ReadInt32();

                for (int i = 0; i < count; ++i)
                {
                    string name = ms.ReadString();
                    // Warping entries are read only to advance the stream and are not compared.
                    if (name.Contains("warping"))
                    {
                        Utils.ReadMem(ms);
                    }
                    else
                    {
                        byte[] checkSum = Utils.ReadMem(ms);
                        // Uses the same mapping as Install. A name containing .schema. and .som.
                        // maps to config\config.schema.json; another .schema. name such as
                        // device.schema.json maps to config\device.schema.json; anything else
                        // stays in the sdk folder.
                        string sdkFile = name.Contains(".schema.") ? (name.Contains(".som.") ? @"config\config.schema.json" : @"config\" + name) : name;
                        if (Utils.CheckFileNeedsUpdate(lighthouseOldVerPath + @"\sdk\" + sdkFile, checkSum))
                        {
                            ms.Close();
                            return true;
                        }
                    }
                }
            }
            else if (installer == Enums.Installer.OPENXR)
            {
                
                // OpenXR needs an update when Utils.AreFileVersionsMatching reports a mismatch for
                // these two DLLs between archive_openxr and \vrg\oxr.
                if (!Utils.AreFileVersionsMatching(new string[2] { "elletor_sdk_openxr.dll","hmd64.dll" }, RenbeDex.Properties.Resources.archive_openxr, lighthouseOldVerPath + @"\oxr"))
                {
                    return true;
                }
            }

            // Reached when nothing differed, and for any other installer type.
            return false;
        }

        /// <summary>
        /// Install driver and configuration files.
        /// </summary>
        private InstallationStatus Install(Enums.Installer installer)
        {
            // For OpenVR, the driver folders are created and their ReadOnly attribute is cleared
            // before any file is written.
            if (installer == Enums.Installer.OPENVR)
            {
                // Check if directories exist
                if (!System.IO.Directory.Exists(this.steamDriverPath))
                    System.IO.Directory.CreateDirectory(this.steamDriverPath);

                foreach (string dir in folders)
                {
                    if (!System.IO.Directory.Exists(this.steamDriverPath + dir))
                        System.IO.Directory.CreateDirectory(this.steamDriverPath + dir);

                    DirectoryInfo info = new DirectoryInfo(this.steamDriverPath + dir);                    
                    info.Attributes = info.Attributes & ~FileAttributes.ReadOnly;
                
                }
                // Check if directories exist
                if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg"))
                    System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg");

                // The layout matches CheckNeedUpdate, but the count is kept. The first five
                // entries go to the paths in files by position, ignoring their stored names; the
                // remaining count - 5 are icons written under their own names, so a count of 12
                // gives 7 icons.
                BinaryReader ms = new BinaryReader(new DeflateStream(new MemoryStream(RenbeDex.Properties.Resources.archive_ovr), CompressionMode.Decompress));
                Int32 count = ms.ReadInt32();

                // Depacking files and writing to directories
                foreach (string name in files)
                {
                    string checkSumArch = ms.ReadString();
                    byte[] data = Utils.ReadMem(ms);
                    // Write failures are not caught in this branch; they propagate to Setup, which
                    // reports SHUTDOWNSTEAM.
                    Utils.WriteMem(name, data);
                }


                // Depacking icons
                for (int i = 0; i < count - 5; ++i)
                {
                    string name = ms.ReadString();
                    byte[] data = Utils.ReadMem(ms);
                    Utils.WriteMem(steamDriverIconsPath + name, data);
                }

                ms.Close();

                // Enabling sets driver_elletor.enable to true in SteamVR settings and recreates
                // the driver's default.vrsettings and driver.vrresources.
                this.SetOpenVr(true);

                try
                {
                    // A manifest write failure is the only OpenVR step reported as CANTWRITEFILES.
                    GenerateJsonDriver();

                }
                catch
                {
                    ProcessMessage("Cannot create manifest.", "Installation error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return InstallationStatus.CANTWRITEFILES;
                }

                try
                {
                    // Listed DLLs are removed from bin\win64 if present. A failure silently stops
                    // the remaining deletions, and the install still returns SUCCESS.
                    string[] oldFiles = { "elletorSdk", "elletorSdkGui", "opencv_world440", "opencv_world430", "opencv_world340", "natnetlib", "SerialComms", "elletor_LeapC", "openvr_api" };
                    foreach (string file in oldFiles)
                    {
                        if (File.Exists(steamDriverPath64 + "\\" + file + ".dll"))
                        {
                            File.Delete(steamDriverPath64 + "\\" + file + ".dll");
                        }
                    }

                }
                catch { }
            }

            // archive_openxr has the version block, a count and name and data pairs, and every
            // entry lands in \vrg\oxr. The runtime JSON is then created and the runtime enabled,
            // so an install always leaves OpenXR enabled.
            if (installer == Enums.Installer.OPENXR)
            {
                BinaryReader ms = new BinaryReader(new DeflateStream(new MemoryStream(RenbeDex.Properties.Resources.archive_openxr), CompressionMode.Decompress));

                try
                {
                    if (!System.IO.Directory.Exists(lighthouseOldVerPath))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath);
                    }

                    if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\oxr"))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\oxr");
                    }
                }
                catch
                {
                    ProcessMessage("Cannot create oxr folder.", "Installation error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return InstallationStatus.CANTCREATEFOLDERS;
                }

                Utils.SkipFileVersions(ms);
                Int32 count = ms.ReadInt32();

                for (int i = 0; i < count; ++i)
                {
                    string name = ms.ReadString();
                    byte[] data = Utils.ReadMem(ms);
                    Utils.WriteMem(lighthouseOldVerPath + @"\oxr\" + name, data);

                }

                OpenXR.CreateJson(lighthouseOldVerPath);
                OpenXR.Enable(lighthouseOldVerPath);

                ms.Close();

                return InstallationStatus.SUCCESS;
            }

            // The SDK folder tree is created first. EveryAccess widens permissions on \vrg before
            // sdk and warping are created, so these inherit the rule; with NoPropagateInherit,
            // their own contents such as sdk\config do not.
            if (installer == Enums.Installer.SDK)
            {

                BinaryReader ms = new BinaryReader(new DeflateStream(new MemoryStream(RenbeDex.Properties.Resources.archive), CompressionMode.Decompress));

                try
                {
                    if (!System.IO.Directory.Exists(lighthouseOldVerPath))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath);
                    }
                    EveryAccess(lighthouseOldVerPath);


                    if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\sdk"))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\sdk");
                    }

                    if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\warping"))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\warping");
                    }

                    if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\warping\DorranixVR1"))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\warping\DorranixVR1");
                    }

                    if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\sdk\config"))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\sdk\config");
                    }
                }
                catch
                {
                    ProcessMessage("Cannot create sdk folder.", "Installation error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return InstallationStatus.CANTCREATEFOLDERS;
                }
                try
                {
                    // Entries are routed with the same mapping as CheckNeedUpdate, and warping
                    // entries are written to warping\DorranixVR1.
                    Utils.SkipFileVersions(ms);
                    Int32 count = ms.ReadInt32();

                    for (int i = 0; i < count; ++i)
                    {
                        string name = ms.ReadString();
                        byte[] data = Utils.ReadMem(ms);
                        if (name.Contains("warping"))
                        {
                            Utils.WriteMem(lighthouseOldVerPath + @"\warping\DorranixVR1\" + name, data);
                        }
                        else
                        {
                            if (name.Contains(".schema."))
                            {
                                if (name.Contains(".som."))
                                {
                                    Utils.WriteMem(lighthouseOldVerPath + @"\sdk\config\config.schema.json", data);
                                }
                                else
                                {
                                    Utils.WriteMem(lighthouseOldVerPath + @"\sdk\config\" + name, data);
                                }
                            }
                            else
                            {
                                Utils.WriteMem(lighthouseOldVerPath + @"\sdk\" + name, data);
                            }
                        }
                    }

                    ms.Close();
                }
                catch(Exception e)
                {
                    // Any failure while unpacking stops before the mr, bindings and iotr archives
                    // are unpacked, and may leave files partly written.
                    return InstallationStatus.CANTWRITEFILES;
                }

                try
                {
                    if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\mr"))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\mr");
                    }
                }
                catch
                {
                    ProcessMessage("Cannot create MR folder.", "Installation error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return InstallationStatus.CANTCREATEFOLDERS;
                }

                // archive_mr, archive_bind and archive_iotr have no version block and start
                // directly with their count.
                ms = new BinaryReader(new DeflateStream(new MemoryStream(RenbeDex.Properties.Resources.archive_mr), CompressionMode.Decompress));

                try { 
                    int count = ms.ReadInt32();

                    for (int i = 0; i < count; ++i)
                    {
                        string name = ms.ReadString();
                        byte[] data = Utils.ReadMem(ms);
                        Utils.WriteMem(lighthouseOldVerPath + @"\mr\" + name, data);
                    }

                    ms.Close();
                }
                catch
                {
                    return InstallationStatus.CANTWRITEFILES;
                }

                try
                {
                    if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\bindings"))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\bindings");
                    }
                }
                catch
                {
                    ProcessMessage("Cannot create bindings folder.", "Installation error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return InstallationStatus.CANTCREATEFOLDERS;
                }

                ms = new BinaryReader(new DeflateStream(new MemoryStream(RenbeDex.Properties.Resources.archive_bind), CompressionMode.Decompress));

                try
                {
                    int count = ms.ReadInt32();

                    for (int i = 0; i < count; ++i)
                    {
                        string name = ms.ReadString();
                        byte[] data = Utils.ReadMem(ms);
                        Utils.WriteMem(lighthouseOldVerPath + @"\bindings\" + name, data);
                    }

                    ms.Close();
                }
                catch {
                    return InstallationStatus.CANTWRITEFILES;
                }

                try
                {
                    if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\iotr"))
                    {
                        System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\iotr");
                    }
                }
                catch
                {
                    ProcessMessage("Cannot create iotr folder.", "Installation error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return InstallationStatus.CANTCREATEFOLDERS;
                }

                try
                {
                    // archive_iotr has two sections. The first is a count of folders, each with
                    // its name, a file count and that many name and data pairs, written to
                    // iotr\folder\file. The second is a count of loose files written directly to
                    // iotr. For example, folder count 2 (the first folder holding 3 files) and
                    // loose count 1 give two subfolders and one top-level file.
                    ms = new BinaryReader(new DeflateStream(new MemoryStream(RenbeDex.Properties.Resources.archive_iotr), CompressionMode.Decompress));

                    int count = ms.ReadInt32();

                    //First we read folders
                    for (int i = 0; i < count; ++i)
                    {
                        string name = ms.ReadString();
                        int fileCount = ms.ReadInt32();
                        if (!System.IO.Directory.Exists(lighthouseOldVerPath + @"\iotr\" + name))
                        {
                            System.IO.Directory.CreateDirectory(lighthouseOldVerPath + @"\iotr\" + name);
                        }
                        for (int j = 0; j < fileCount; j++)
                        {
                            string nameFile = ms.ReadString();
                            byte[] data = Utils.ReadMem(ms);
                            Utils.WriteMem(lighthouseOldVerPath + "\\iotr\\" + name + "\\" + nameFile, data);
                        }

                    }

                    count = ms.ReadInt32();
                    // then we read files

                    for (int i = 0; i < count; ++i)
                    {
                        string name = ms.ReadString();
                        byte[] data = Utils.ReadMem(ms);
                        Utils.WriteMem(lighthouseOldVerPath + @"\iotr\" + name, data);
                    }

                    ms.Close();
                }
                catch (Exception e)
                {
                    return InstallationStatus.CANTWRITEFILES;
                }
            }

            // Also returned for OpenVR after a full install, and for types with no install step.
            return InstallationStatus.SUCCESS;
        }

        /// <summary>
        /// Returns a default JsonDriver serialized to JSON. The output is the same for either value
        /// of enabled.
        /// </summary>
        private string GenerateJson(bool enabled)
        {
            return JsonConvert.SerializeObject(new JsonDriver());
        }

        /// <summary>
        /// Creates driver manifest
        /// </summary>
        private void GenerateJsonDriver()
        {
            // File.Create truncates any existing manifest, so the file always holds exactly these
            // six keys.
            StreamWriter writer = new StreamWriter(File.Create(vrDriverManifestPath));
            Dictionary<string, object> fileContents = new Dictionary<string, object>()
            {
                { "alwaysActivate", false},
                { "name", "elletor" },
                { "redirectsDisplay", true},
                { "directory", "" },
                { "resourceOnly", false},
                { "hmd_presence", "2FE1.*"}
            };

            writer.Write(JsonConvert.SerializeObject(fileContents));
            writer.Close();
        }

        /// <summary>
        /// Brings steamvr.vrsettings into the state the driver needs, rewriting the whole file
        /// after each changed section. Base stations get TrackerRole_None, requireHmd becomes
        /// false, driver_elletor is unblocked and given an enable key, and pauseCompositorOnStandby
        /// becomes false. Returns true only when driver_elletor was unblocked or newly added. A
        /// missing file, or any exception escaping the sections, returns false, possibly after some
        /// writes already happened.
        /// </summary>
        private bool ProcessDriverUnblock()
        {
            if (!File.Exists(steamVRSettingsFile))
            {
                return false;
            }
            bool result = false;

            StreamReader reader = new StreamReader(File.OpenRead(steamVRSettingsFile));
            string fileContents = reader.ReadToEnd();
            reader.Close();
            try
            {
                //potential driver unblocking
                //load old configuration
                Dictionary<string, object> contents = JsonConvert.DeserializeObject<Dictionary<string, object>>(fileContents);
                JObject vrgdriver;
                //fix required for correct operation of headless system introduced in SteamVR update in June 2021
                //we disable base station and headset tracking so that these devices dont get claimed and focus is given to our driver;
                ElletorLH lhDriver = new ElletorLH();
                lhDriver.Init();
                ElletorLH.DeviceInfo[] devices = lhDriver.DeviceInfos;
                List<string> deviceSerials = new List<string>();
                //find all basestations
                for (int i = 0; i < devices.Length; i++)
                {
                    // Relies on enum order: every device type at or after
                    // ELLETOR_BASESTATION_SAGE1 counts as a base station. Its key is
                    // /devices/lighthouse/ plus its serial, e.g. /devices/lighthouse/ABC123.
                    if (devices[i].DeviceType >= ELLETOR_DEVICE_TYPE.ELLETOR_BASESTATION_SAGE1)
                    {
                        deviceSerials.Add("/devices/lighthouse/" + devices[i].Serial);
                    }
                }
                lhDriver.Destroy();
                //read VRSettings file
                try
                {
                    // A missing trackers key throws KeyNotFoundException, and the catch below
                    // builds the section from scratch.
                    JObject trackers = (JObject)contents["trackers"];
                    if (trackers != null)
                    {
                        IList<string> keys = trackers.Properties().Select(p => p.Name).ToList();
                        // Existing entries for found base stations are set to TrackerRole_None and
                        // removed from the list, so only new serials are added afterwards. For
                        // example, two stations found with one already listed give one update and
                        // one addition.
                        foreach (int i in Enumerable.Range(0, trackers.Count))
                        {
                            if (deviceSerials.Contains(keys[i]))
                            {
                                trackers[keys[i]] = "TrackerRole_None";
                                deviceSerials.Remove(keys[i]);
                            }
                        }
                        foreach (int i in Enumerable.Range(0, deviceSerials.Count))
                        {
                            {
                                trackers.Add(deviceSerials[i], "TrackerRole_None");
                            }
                        }
                        StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                        fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                        writer.Write(fileContents);
                        writer.Close();
                    }
                }
                catch { 
                JObject config = new JObject();
                foreach (int i in Enumerable.Range(0, deviceSerials.Count))
                {
                    //add devices
                    config.Add(new JProperty(deviceSerials[i], "TrackerRole_None"));
                }
                contents.Add("trackers", config);
                StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                writer.Write(fileContents);
                writer.Close();
                }
                JObject steamvrsettings = null;
                try
                {
                    // A missing steamvr section throws KeyNotFoundException, which leaves
                    // steamvrsettings null and skips the block.
                    steamvrsettings = (JObject)contents["steamvr"];
                }
                catch (Exception e)
                {

                }
                if (steamvrsettings != null)
                {
                    // The resolution cap is raised to 16384 and the headset requirement dropped;
                    // activateMultipleDrivers is turned off only when the key already exists.
                    steamvrsettings["maxRecommendedResolution"] = 16384;
                    steamvrsettings["requireHmd"] = false;
                    if (steamvrsettings.ContainsKey("activateMultipleDrivers"))
                        steamvrsettings["activateMultipleDrivers"] = false;
                    StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                    fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                    writer.Write(fileContents);
                    writer.Close();
                }

                // Checks if the driver vrgs by chance has been deactivated by safe mode
                // If so, activate it again
                try
                {
                    vrgdriver = (JObject)contents["driver_elletor"];
                }
                catch (Exception e)
                {
                    vrgdriver = null;
                }

                if (vrgdriver != null)
                {
                    // Clearing a safe-mode block counts as a change in the return value; adding a
                    // missing enable key as false does not.
                    if (vrgdriver["blocked_by_safe_mode"] != null && (bool)vrgdriver["blocked_by_safe_mode"])
                    {
                        vrgdriver["blocked_by_safe_mode"] = false;
                        StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                        fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                        writer.Write(fileContents);
                        writer.Close();
                        result = true;
                    }
                    if (vrgdriver["enable"] == null)
                    {
                        // Adds enable field as false under driver_elletor config, probably created by SteamVR newer update
                        vrgdriver.Add("enable", false);
                        StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                        fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                        writer.Write(fileContents);
                        writer.Close();
                    }
                }
                else
                {
                    //vrgdriver setting not created, we add it
                    vrgdriver = new JObject();
                    // A missing section is created disabled and counts as a change. SetOpenVr
                    // later writes the requested enable value.
                    vrgdriver["enable"] = false;
                    contents.Add("driver_elletor", vrgdriver);
                    StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                    fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                    writer.Write(fileContents);
                    writer.Close();
                    result = true;
                }

                JObject power = null;
                try
                {
                    // pauseCompositorOnStandby is set to false, and the power section is added if
                    // absent.
                    power = (JObject)contents["power"];
                }
                catch { }
                if (power != null)
                {
                    try
                    {
                        if ((JObject)power["pauseCompositorOnStandby"] == null)
                        {
                            power.Add("pauseCompositorOnStandby", false);
                        }
                        else
                        {
                            power["pauseCompositorOnStandby"] = false;
                        }
                        StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                        fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                        writer.Write(fileContents);
                        writer.Close();
                    }
                    catch
                    {
                        power = new JObject();
                        power["pauseCompositorOnStandby"] = false;
                        contents.Add("power", power);
                        StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                        fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                        writer.Write(fileContents);
                        writer.Close();
                    }
                }
                else
                {
                    power = new JObject();
                    power["pauseCompositorOnStandby"] = false;
                    contents.Add("power", power);
                    StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                    fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                    writer.Write(fileContents);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Sets driver_elletor.enable in steamvr.vrsettings, creating the section or key as needed.
        /// A missing file does nothing, and parse or write errors are swallowed, so the caller gets
        /// no signal whether the flag changed.
        /// </summary>
        private void ProcessDriverNewEnable(bool enable)
        {
            if (!File.Exists(steamVRSettingsFile))
            {
                return;
            }

            StreamReader reader = new StreamReader(File.OpenRead(steamVRSettingsFile));
            string fileContents = reader.ReadToEnd();
            reader.Close();

            try
            {
                Dictionary<string, object> contents = JsonConvert.DeserializeObject<Dictionary<string, object>>(fileContents);

                // TryGetValue keeps a missing section from throwing, unlike the indexer used in
                // IsOpenVrEnabled.
                JObject vrgdriver = contents.TryGetValue("driver_elletor", out object section) ? (JObject)section : null;
                if (vrgdriver != null)
                {
                    if (vrgdriver["enable"] != null)
                    {
                        vrgdriver["enable"] = enable;
                    }
                    else
                    {
                        vrgdriver.Add("enable", enable);
                    }
                }
                else
                {
                    JObject newD = new JObject(new JProperty("enable", enable));
                    contents.Add("driver_elletor", newD);
                }

                // The whole file is rewritten with indentation, even when enable already had the
                // requested value.
                StreamWriter writer = new StreamWriter(File.Create(steamVRSettingsFile));
                fileContents = JsonConvert.SerializeObject(contents, Newtonsoft.Json.Formatting.Indented);
                writer.Write(fileContents);
                writer.Close();
                reader.Close();

            }
            catch
            {
                // Else just let it be
            }
        }

        /// <summary>
        /// Reads SteamVR's lighthouse driver manifest as a flat dictionary. A missing file throws
        /// to the caller.
        /// </summary>
        private Dictionary<string, object> GetLighthouseConfigValues()
        {
            StreamReader reader = new StreamReader(File.OpenRead(lighthousePath));
            string fileContents = reader.ReadToEnd();
            reader.Close();

            return JsonConvert.DeserializeObject<Dictionary<string, object>>(fileContents);
        }

        /// <summary>
        /// Gets the state of the lighthouse driver.
        /// </summary>
        /// <returns>True, if the driver is enabled. Otherwise false.</returns>
        private bool IsLighthouseActive()
        {
            // Json.NET stores JSON booleans as System.Boolean in the dictionary, so the cast
            // unboxes. A missing alwaysActivate key throws KeyNotFoundException.
            return (bool)GetLighthouseConfigValues()["alwaysActivate"];
        }

        /// <summary>
        /// Sets steam to deactivate the lighthouse by itself and to play the game
        /// </summary>
        private void SetupLighthouse()
        {
            // Rewrites the manifest only when the flag is true, serialized without indentation.
            if (IsLighthouseActive())
            {
                Dictionary<string, object> contents = this.GetLighthouseConfigValues();
                contents["alwaysActivate"] = false;
                string fileContents = JsonConvert.SerializeObject(contents);
                StreamWriter writer = new StreamWriter(File.Create(lighthousePath));
                writer.Write(fileContents);
                writer.Close();
            }
        }

        /// <summary>
        /// SetupOpenVr
        /// </summary>
        private void SetOpenVr(bool enable)
        {
            // The enable flag goes to SteamVR's settings first. The two driver files below are
            // always rewritten, whatever the flag.
            ProcessDriverNewEnable(enable);

            // Creates settings of the driver
            if (File.Exists(settingsFile))
                File.Delete(settingsFile);
            // The old file is deleted first because File.OpenWrite does not truncate, so shorter
            // new content would leave trailing bytes of the old file. A missing settings folder
            // throws to the caller.
            StreamWriter writer = new StreamWriter(File.OpenWrite(settingsFile));

            settings = GenerateJson(enable);
            writer.Write(settings);
            writer.Close();

            // vr Resources of the driver

            if (File.Exists(settingsVRResourcesJsonFile))
                File.Delete(settingsVRResourcesJsonFile);
            writer = new StreamWriter(File.OpenWrite(settingsVRResourcesJsonFile));

            var driverJson = new JsonVRResources();
            writer.Write(JsonConvert.SerializeObject(driverJson));
            writer.Close();
        }

        private JObject GetVrSettingsContent()
        {
            // Reads SteamVR's own default.vrsettings, not the driver's. The result serves only the
            // requireHmd test in CheckNeedUpdate.
            string path = SteamVRpath + @"resources\settings\default.vrsettings";
            try
            {
                StreamReader reader = new StreamReader(File.OpenRead(path), Encoding.ASCII);
                string contents = reader.ReadToEnd();
                reader.Close();

                string text = System.IO.File.ReadAllText(path);
                // All whitespace and every backslash are removed before unescaping, so requireHmd
                // : true becomes requireHmd:true. A read or parse failure returns null.
                contents = Regex.Replace(contents, @"\s+", "");
                contents = Regex.Replace(contents, @"\\", "");

                contents = Regex.Unescape(contents);

                return JObject.Parse(contents);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Turns off requireHmd in SteamVR's default.vrsettings. An already false value writes
        /// nothing and returns SUCCESS.
        /// </summary>
        private InstallationStatus ProcessRequireHMD()
        {
            string path = SteamVRpath + @"resources\settings\default.vrsettings";
            try
            {
                // Parsed as written, since the content from GetVrSettingsContent loses spaces and
                // backslashes inside its values.
                JObject settings = JObject.Parse(File.ReadAllText(path));
                // A missing steamvr section or an unwritable file lands in the catch and reports
                // REQUIREHMDSETUPFAILURE.
                if (settings["steamvr"].Value<bool>("requireHmd"))
                {
                    settings["steamvr"]["requireHmd"] = false;
                    // Reserialized without indentation, so the file's layout changes when it is
                    // written.
                    string contentTemp = JsonConvert.SerializeObject(settings);

                    StreamWriter writer2 = new StreamWriter(File.Create(path));
                    writer2.Write(contentTemp);
                    writer2.Close();
                }
                return InstallationStatus.SUCCESS;
            }
            catch
            {
                ProcessMessage("SteamVR Required HMD setup error.", "Setup error", MessageBoxButton.OK, MessageBoxImage.Error);
                return InstallationStatus.REQUIREHMDSETUPFAILURE;
            }
        }

        /// <summary>
        /// Reports driver_elletor.enable from steamvr.vrsettings. A missing file, section or key,
        /// or a parse error, gives false.
        /// </summary>
        private bool IsOpenVrEnabled()
        {
            bool result = false;
            if (!File.Exists(steamVRSettingsFile))
            {
                return false;
            }

            StreamReader reader = new StreamReader(File.OpenRead(steamVRSettingsFile));
            string fileContents = reader.ReadToEnd();
            reader.Close();

            try
            {
                Dictionary<string, object> contents = JsonConvert.DeserializeObject<Dictionary<string, object>>(fileContents);

                JObject vrgdriver = (JObject)contents["driver_elletor"];
                if (vrgdriver != null && vrgdriver["enable"] != null)
                {
                    result = (bool)vrgdriver["enable"];
                }
            }
            catch
            {
                //Ignore       
            }
            return result;
        }

        private void ProcessMessage(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            // ALL shows everything, ONLYSUCCESS shows every non-error icon including warnings, and
            // ONLYERROR shows only errors. Any other level shows nothing.
            if (statusMessages == Enums.StatusMessageAllow.ALL
                || (statusMessages == Enums.StatusMessageAllow.ONLYSUCCESS && icon != MessageBoxImage.Error)
                || (statusMessages == Enums.StatusMessageAllow.ONLYERROR && icon == MessageBoxImage.Error))
            {
                RenbeDex.Graphics.VRGMessageBox.Show(messageBoxText, caption, button, icon);
            }
        }
    }

}
