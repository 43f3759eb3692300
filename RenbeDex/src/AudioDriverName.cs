using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace RenbeDex
{
    /// <summary>
    /// The SOM audio driver. Its package (audio\somaudio.inf beside the exe) gives the device name and
    /// driver version; it needs an update when no installed sound device of that name has that version.
    /// </summary>
    static class AudioDriverName
    {
        private static readonly string PackagePath = Path.Combine(AppContext.BaseDirectory, "audio", "somaudio.inf");
        private const string MediaClassKey = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e96c-e325-11ce-bfc1-08002be10318}";

        public static bool NeedsUpdate()
        {
            string package = File.ReadAllText(PackagePath);
            string name = Regex.Match(package, @"DeviceDesc\s*=\s*""([^""]*)""").Groups[1].Value;
            string version = Regex.Match(package, @"DriverVer\s*=\s*[^,]*,\s*([\d.]+)").Groups[1].Value;

            using (RegistryKey media = Registry.LocalMachine.OpenSubKey(MediaClassKey))
            {
                foreach (string subKeyName in media.GetSubKeyNames())
                {
                    try
                    {
                        using (RegistryKey driver = media.OpenSubKey(subKeyName))
                        {
                            if (driver.GetValue("DriverDesc") as string == name && driver.GetValue("DriverVersion") as string == version)
                            {
                                return false;
                            }
                        }
                    }
                    catch (SecurityException)
                    {
                        // The Properties subkey is not readable.
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the package to the driver store and installs it on the matching devices.
        /// </summary>
        public static bool Update()
        {
            using (Process pnputil = Process.Start(new ProcessStartInfo("pnputil.exe", "/add-driver \"" + PackagePath + "\" /install") { CreateNoWindow = true, UseShellExecute = false }))
            {
                pnputil.WaitForExit();
                // 3010: installed, a restart is required.
                return pnputil.ExitCode == 0 || pnputil.ExitCode == 3010;
            }
        }
    }
}
