/*
 * Turns every backslash in a path into a forward slash; callers get a warning because the method
 * is marked obsolete.
 */
namespace VR.Tool.Core.Helpers
{
    public static class ServiceHelpers
    {
        [Obsolete("Path should be fixed in VRG Service instead.")]
        public static string FixPathCharactersEscaping(string path)
        {
            return path.Replace('\\', '/');
        }
    }
}
