using System;
using System.IO;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace RenbeDex
{
    /// <summary>
    /// The Elletor OpenXR runtime: its manifest in path\oxr and the system's active OpenXR runtime,
    /// which points at that manifest when the runtime is enabled.
    /// </summary>
    static class OpenXR
    {
        private const string OpenXRKey = @"SOFTWARE\Khronos\OpenXR\1";
        private const string ActiveRuntime = "ActiveRuntime";

        public static void CreateJson(string path)
        {
            File.WriteAllText(ManifestPath(path), Manifest(path));
        }

        /// <summary>
        /// True when the manifest is there with the content CreateJson writes.
        /// </summary>
        public static bool CheckJson(string path)
        {
            return File.Exists(ManifestPath(path)) && File.ReadAllText(ManifestPath(path)) == Manifest(path);
        }

        public static void Enable(string path)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(OpenXRKey))
            {
                key.SetValue(ActiveRuntime, ManifestPath(path));
            }
        }

        /// <summary>
        /// Clears the active runtime only when it is this one.
        /// </summary>
        public static void Disable(string path)
        {
            if (IsEnabled(path))
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(OpenXRKey, true))
                {
                    key.DeleteValue(ActiveRuntime);
                }
            }
        }

        public static bool IsEnabled(string path)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(OpenXRKey))
            {
                return string.Equals(key?.GetValue(ActiveRuntime) as string, ManifestPath(path), StringComparison.OrdinalIgnoreCase);
            }
        }

        private static string ManifestPath(string path)
        {
            return path + @"\oxr\elletor_openxr.json";
        }

        private static string Manifest(string path)
        {
            var manifest = new
            {
                file_format_version = "1.0.0",
                runtime = new { name = "Elletor", library_path = path + @"\oxr\elletor_sdk_openxr.dll" }
            };
            return JsonConvert.SerializeObject(manifest, Formatting.Indented);
        }
    }
}
