/*
 * Exposes each embedded payload archive as a byte array read from the assembly's manifest resource
 * of the same name.
 */
using System.IO;

namespace RenbeDex.Properties
{
    /// <summary>
    /// The payload archives, embedded under their names (see the project file).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each property reads and copies the whole resource again on every access, so two reads of
        /// one archive give two separate arrays.
        /// </summary>
        internal static byte[] archive => Read("archive");
        internal static byte[] archive_ovr => Read("archive_ovr");
        internal static byte[] archive_openxr => Read("archive_openxr");
        internal static byte[] archive_mr => Read("archive_mr");
        internal static byte[] archive_bind => Read("archive_bind");
        internal static byte[] archive_iotr => Read("archive_iotr");

        private static byte[] Read(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(name))
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
