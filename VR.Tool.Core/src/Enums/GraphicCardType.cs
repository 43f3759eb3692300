/*
 * Classifies a graphics card; Supported = 0 is also the default value.
 */
namespace VR.Tool.Core.Enums;

public enum GraphicCardType
{
    Supported,

    Unsupported,

    NotRecognized
}
