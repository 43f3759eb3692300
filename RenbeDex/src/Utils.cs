using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace RenbeDex
{
    /// <summary>
    /// The embedded payload archives: a Deflate stream of BinaryWriter values. archive and
    /// archive_openxr start with a file-version header (int n; n x (string name, string version));
    /// the entries are (string name, mem) with mem = int length + bytes.
    /// </summary>
    static class Utils
    {
        public static byte[] ReadMem(BinaryReader reader)
        {
            int length = reader.ReadInt32();
            return reader.ReadBytes(length);
        }

        public static void WriteMem(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
        }

        /// <summary>
        /// A missing file or one whose bytes differ from the archive's needs an update.
        /// </summary>
        public static bool CheckFileNeedsUpdate(string path, byte[] data)
        {
            return !File.Exists(path) || !File.ReadAllBytes(path).SequenceEqual(data);
        }

        public static void SkipFileVersions(BinaryReader reader)
        {
            ReadFileVersions(reader);
        }

        /// <summary>
        /// True when every named file in dir has the file version that the archive's header gives it.
        /// </summary>
        public static bool AreFileVersionsMatching(string[] names, byte[] archive, string dir)
        {
            Dictionary<string, string> versions;
            using (BinaryReader reader = new BinaryReader(new DeflateStream(new MemoryStream(archive), CompressionMode.Decompress)))
            {
                versions = ReadFileVersions(reader);
            }

            foreach (string name in names)
            {
                string path = dir + @"\" + name;
                if (!versions.ContainsKey(name) || !File.Exists(path) || (FileVersionInfo.GetVersionInfo(path).FileVersion ?? "") != versions[name])
                {
                    return false;
                }
            }
            return true;
        }

        private static Dictionary<string, string> ReadFileVersions(BinaryReader reader)
        {
            var versions = new Dictionary<string, string>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                versions[reader.ReadString()] = reader.ReadString();
            }
            return versions;
        }
    }
}
