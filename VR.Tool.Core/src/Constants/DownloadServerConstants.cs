/*
 * Collects fixed string keys that are visible only inside this assembly; the spellings mix
 * camelCase and hyphens (AllFirmware, AccessToken), so callers should use these constants rather
 * than retype the text.
 */
namespace VR.Tool.Core.Constants;

internal static class DownloadServerConstants
{
    public const string ToolDownload = "toolDownload";

    public const string NewerTool = "newerTool";

    public const string NewerFirmware = "newerFirmware";

    public const string AllFirmware = "all-firmware";

    public const string NewerMrFirmware = "newerMrModuleFirmware";

    public const string AllMrModuleFirmware = "allMrModuleFirmware";

    public const string FirmwareDownload = "firmwareDownload";

    public const string AccessToken = "access-token";

    public const string MrFirmwareDownload = "mrModuleFirmwareDownload";
}
