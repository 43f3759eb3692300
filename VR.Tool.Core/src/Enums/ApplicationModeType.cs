/*
 * Lists nine application modes with implicit values, from Full = 0 to ManualDownload = 8.
 */
namespace VR.Tool.Core.Enums;

public enum ApplicationModeType
{
    Full,
    Online,
    Standalone,
    Testing,
    Commercial,
    Advanced,
    Normal,
    Production,
    ManualDownload
}
