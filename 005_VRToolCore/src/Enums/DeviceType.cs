namespace VR.Tool.Core.Enums;

/// <summary>
/// Unknown is 0, so an uninitialised value reads as an unrecognised headset.
/// </summary>
public enum DeviceType
{
    Unknown,
    Xtal3Mr,
    Xtal3Vr,
    Xtal8k,
    Xtal5k,
    DorranixVR1,
    DorranixVR1Classic,
    DorranixVR1Striker,
    DorranixVR1Visionary,
    DorranixVR1Titan,
    DorranixVR1Specter,
    DorranixVR1Ultimate,
    DorranixVR1Translucent,
    DorranixVR1Military,
    DorranixOne,
    DorranixExpress,
    DorranixExpressPro,
    DorranixExpressProWifi,
    DorranixHero,
    DorranixStrata,
    DorranixExpressCastellan,
    DorranixStrataPlus,
    DorranixStrataPlusCastellan,
    VrCmd1,
    VrAio1,
    VrRfh1,
    VrRbh1
}
