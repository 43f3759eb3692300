using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using RenbeDex.Entities;

namespace RenbeDex
{
    /// <summary>
    /// File versions of the installed pieces; an empty string when a piece is not installed.
    /// </summary>
    static class Versions
    {
        private static readonly string VrgPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\vrg";

        /// <summary>
        /// The SteamVR driver, in the SteamVR folder saved in the VRGopenVRConfig file.
        /// </summary>
        public static string OpenVR()
        {
            if (!File.Exists(ElletorSetup.VRGopenVRConfigFilePath))
            {
                return "";
            }
            VRGopenVRConfigFile config = JsonConvert.DeserializeObject<VRGopenVRConfigFile>(File.ReadAllText(ElletorSetup.VRGopenVRConfigFilePath));
            return FileVersion(config.steamVRPath + @"drivers\elletor\bin\win64\driver_elletor.dll");
        }

        public static string OpenXR()
        {
            return FileVersion(VrgPath + @"\oxr\elletor_sdk_openxr.dll");
        }

        public static string Runtime()
        {
            return FileVersion(VrgPath + @"\sdk\elletorSdk.dll");
        }

        public static string Service()
        {
            return FileVersion(VrgPath + @"\sdk\elletorDevSvc.exe");
        }

        private static string FileVersion(string path)
        {
            return File.Exists(path) ? FileVersionInfo.GetVersionInfo(path).FileVersion ?? "" : "";
        }
    }
}
