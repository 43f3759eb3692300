/*
 * Command-line keys looked up by App.ParseArguments. Each key must be followed by its value as the
 * next argument and is matched exactly, slash and case included.
 */
namespace RenbeDex.Enums
{
    public static class InstallationParameters
    {
        public static string ENABLE = "/enable";
        public static string STATUSMESSAGES = "/status-messages";
        public static string STATUSQUERY = "/status-query";
        public static string SETOPENVR = "/set-open-vr";

        public static string SELECT = "/select";
        public static string INSTALL = "/install";
        public static string CHECKINSTALL = "/check-install";
        public static string SETTINGS = "/settings";
        public static string DELETE = "/delete";
        public static string VERSIONS = "/versions";
    }
}
