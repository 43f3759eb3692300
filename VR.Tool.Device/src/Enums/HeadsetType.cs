/*
 * Headset models, numbered in declaration order from zero: Elletor, Dorranix, Oled.
 */
namespace VR.Tool.Device.Enums;

public enum HeadsetType
{
    Elletor,

    Dorranix,

    Oled
}
