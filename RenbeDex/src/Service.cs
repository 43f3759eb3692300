/*
 * Installs, starts, stops and removes the two Windows services and refreshes their binaries from
 * the embedded archive. Update expects TurnOff to have stopped the services first. Install then
 * registers any missing service through sc.exe and starts each one. CheckBinsNeedUpdate and Update
 * both walk the archive through ForEachBinary, which keeps just the entries listed in Binaries.
 * The service names, the binary list and the 30-second wait are shared static state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceProcess;

namespace RenbeDex
{
    /// <summary>
    /// The Elletor services (elletorDevSvc and elletorRrSvc) under the Windows service control manager.
    /// Their binaries come from the embedded SDK archive into path\sdk.
    /// </summary>
    static class Service
    {
        private static readonly string[] Names = { "elletorDevSvc", "elletorRrSvc" };
        /// <summary>
        /// Only archive entries with these names, in any letter case, are compared or written; the
        /// two exe names match the binPath that Install gives each service.
        /// </summary>
        private static readonly string[] Binaries = { "elletorDevSvc.exe", "devicecomms.dll", "elletorRrSvc.exe", "elletorRrc.dll", "elletorDcc.dll", "elletorPayloads.dll" };
        /// <summary>
        /// This is how long TurnOff and Install wait for each service to reach its new state; a
        /// longer wait makes WaitForStatus throw, and both methods turn that into false.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        public static bool CheckInstalled()
        {
            return Names.All(IsInstalled);
        }

        /// <summary>
        /// True while any of them runs, so that they are stopped before their binaries are replaced.
        /// </summary>
        public static bool CheckRunning()
        {
            return Names.Any(name => IsInstalled(name) && GetStatus(name) == ServiceControllerStatus.Running);
        }

        public static bool TurnOff()
        {
            try
            {
                // Services that are not installed are skipped. A stop that fails or times out ends
                // the loop and returns false, and services later in the list are left untouched.
                foreach (string name in Names.Where(IsInstalled))
                {
                    using (ServiceController service = new ServiceController(name))
                    {
                        if (service.Status != ServiceControllerStatus.Stopped)
                        {
                            service.Stop();
                            service.WaitForStatus(ServiceControllerStatus.Stopped, Timeout);
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Registers the services that are missing (started automatically) and starts them all.
        /// </summary>
        public static bool Install(string path)
        {
            try
            {
                foreach (string name in Names)
                {
                    // sc.exe needs the space after binPath= and start=. With path C:\vrg, the
                    // first service gets binPath C:\vrg\sdk\elletorDevSvc.exe. A failed create
                    // returns false at once, so services handled earlier stay registered and
                    // started.
                    if (!IsInstalled(name) && !RunSc("create " + name + " binPath= \"" + path + @"\sdk\" + name + ".exe\" start= auto"))
                    {
                        return false;
                    }
                    using (ServiceController service = new ServiceController(name))
                    {
                        if (service.Status != ServiceControllerStatus.Running)
                        {
                            service.Start();
                            service.WaitForStatus(ServiceControllerStatus.Running, Timeout);
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Uninstall(string path)
        {
            // All stops at the first failing delete, so no later installed service is tried.
            return Names.Where(IsInstalled).All(name => RunSc("delete " + name));
        }

        public static bool CheckBinsNeedUpdate(string path)
        {
            bool needsUpdate = false;
            // The |= operator does not short-circuit, so every listed binary is read and compared
            // even after one differs; one missing or differing file is enough to return true.
            ForEachBinary((name, data) => needsUpdate |= Utils.CheckFileNeedsUpdate(path + @"\sdk\" + name, data));
            return needsUpdate;
        }

        /// <summary>
        /// Writes the service binaries into path\sdk; the services must be stopped.
        /// </summary>
        public static bool Update(string path)
        {
            try
            {
                Directory.CreateDirectory(path + @"\sdk");
                // Files are written one at a time, so an exception partway returns false with the
                // earlier binaries already replaced.
                ForEachBinary((name, data) => Utils.WriteMem(path + @"\sdk\" + name, data));
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static void ForEachBinary(Action<string, byte[]> action)
        {
            using (BinaryReader reader = new BinaryReader(new DeflateStream(new MemoryStream(Properties.Resources.archive), CompressionMode.Decompress)))
            {
                // The version header has to be read past before the entry count. Each entry's data
                // is read even when it is skipped, which keeps the reader at the start of the next
                // entry.
                Utils.SkipFileVersions(reader);
                int count = reader.ReadInt32();
                for (int i = 0; i < count; ++i)
                {
                    string name = reader.ReadString();
                    byte[] data = Utils.ReadMem(reader);
                    if (Binaries.Contains(name, StringComparer.OrdinalIgnoreCase))
                    {
                        action(name, data);
                    }
                }
            }
        }

        private static bool IsInstalled(string name)
        {
            return ServiceController.GetServices().Any(service => service.ServiceName.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        private static ServiceControllerStatus GetStatus(string name)
        {
            using (ServiceController service = new ServiceController(name))
            {
                return service.Status;
            }
        }

        private static bool RunSc(string arguments)
        {
            using (Process sc = Process.Start(new ProcessStartInfo("sc.exe", arguments) { CreateNoWindow = true, UseShellExecute = false }))
            {
                sc.WaitForExit();
                return sc.ExitCode == 0;
            }
        }
    }
}
