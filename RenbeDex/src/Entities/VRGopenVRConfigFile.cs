/*
 * Writes the SteamVR path as JSON to ElletorSetup.VRGopenVRConfigFilePath, replacing that file.
 * saveSteamVrPath first adds a trailing backslash, so C:\SteamVR is saved and returned as
 * C:\SteamVR\.
 */
using System.IO;
using Newtonsoft.Json;

namespace RenbeDex.Entities
{
    class VRGopenVRConfigFile
    {
        public string steamVRPath;

        public void persist()
        {
            using (StreamWriter outputFile = File.CreateText(ElletorSetup.VRGopenVRConfigFilePath))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(outputFile, this);
            }
        }

        public static string saveSteamVrPath(string path)
        {
            VRGopenVRConfigFile newconfig = new VRGopenVRConfigFile();
            if (!path.EndsWith("\\")) path += "\\";
            newconfig.steamVRPath = path;
            newconfig.persist();
            return newconfig.steamVRPath;
        }
    }
}
