using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik.DevCom
{
    /// <summary>
    /// Values are single bits so they can be combined into a mask.
    /// </summary>
    public enum DeviceType : int
    {
        Hmd = 1,
        HmdBt = 2,
        IpdCam = 4,
        IpdCamBl = 8,
        MrCam = 16,
        MrCamBl = 32,
        LeapMotion = 64,
        Media = 128,
        Iotr = 256,
        IotrBl = 512,
        Last = 1024,
        HDM = Hmd,
        Head = Hmd,
        MR = MrCam,
        Mr = MrCam,
        UltraLeap = LeapMotion,
    }


    /// <summary>
    /// Where a device sits; the bridge fills in no other position.
    /// </summary>
    public enum DevicePos
    {
        Unknown,
    }


    public enum DeviceSpeed
    {
        Unknown,
        Low,
        Full,
        High,
        Super,
        SuperPlus,
    }


    /// <summary>
    /// Arrival and removal are separate bits; Any sets all eight low bits.
    /// </summary>
    public enum SvcDeviceEvent : int
    {
        DeviceArrival = 1,
        DeviceRemoveComplete = 2,
        Any = 255,
        DeviceArrived = DeviceArrival,
        SvcAdd = DeviceArrival,
        DeviceRemoved = DeviceRemoveComplete,
        SvcRem = DeviceRemoveComplete,
    }
}
