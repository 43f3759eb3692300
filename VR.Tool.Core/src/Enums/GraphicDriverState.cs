/*
 * Rates a graphics driver from OK = 0 (the default) to NotSupported = 3.
 */
namespace VR.Tool.Core.Enums;

public enum GraphicDriverState
{
    OK,

    NotRecommended,

    NotVerified,

    NotSupported
}
