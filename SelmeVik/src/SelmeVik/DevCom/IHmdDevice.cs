/*
 * Declares the HMD device interface with its delegates and enums. The Subscribe methods take
 * callbacks that get the data alone, with raw IMU arriving as a list. The SubMemMap methods take
 * callbacks that also get a ulong timepoint, and for raw IMU a single sample. Every Subscribe or
 * SubMemMap method returns a ulong, and each has an Unsubscribe or UnsubMemMap counterpart that
 * takes a ulong. SetIpd returns a result, while SetIpdAsync returns nothing.
 */
using System;
using System.Collections.Generic;
using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik.DevCom
{
    public delegate void DeviceClosedCb(DeviceClosedData data);


    public delegate void IpdSubCallback(HmdIpd ipd);


    public enum HmdHwId : int
    {
        /// <summary>
        /// Unknown is 0, so default(HmdHwId) reads as Unknown. Revisions run from D = 1 to AZ = 49
        /// in letter order, so ordered comparisons such as hwId &gt;= RevisionK follow revision
        /// order.
        /// </summary>
        Unknown = 0,
        RevisionD = 1,
        RevisionE = 2,
        RevisionF = 3,
        RevisionG = 4,
        RevisionH = 5,
        RevisionI = 6,
        RevisionJ = 7,
        RevisionK = 8,
        RevisionL = 9,
        RevisionM = 10,
        RevisionN = 11,
        RevisionO = 12,
        RevisionP = 13,
        RevisionQ = 14,
        RevisionR = 15,
        RevisionS = 16,
        RevisionT = 17,
        RevisionU = 18,
        RevisionV = 19,
        RevisionW = 20,
        RevisionX = 21,
        RevisionY = 22,
        RevisionZ = 23,
        RevisionAA = 24,
        RevisionAB = 25,
        RevisionAC = 26,
        RevisionAD = 27,
        RevisionAE = 28,
        RevisionAF = 29,
        RevisionAG = 30,
        RevisionAH = 31,
        RevisionAI = 32,
        RevisionAJ = 33,
        RevisionAK = 34,
        RevisionAL = 35,
        RevisionAM = 36,
        RevisionAN = 37,
        RevisionAO = 38,
        RevisionAP = 39,
        RevisionAQ = 40,
        RevisionAR = 41,
        RevisionAS = 42,
        RevisionAT = 43,
        RevisionAU = 44,
        RevisionAV = 45,
        RevisionAW = 46,
        RevisionAX = 47,
        RevisionAY = 48,
        RevisionAZ = 49,
        /// <summary>
        /// The simulated headset's hardware, which reports the hardware id "AB".
        /// </summary>
        ELLETOR_HMD_HW_VISION = RevisionAB,
    }


    public delegate void IpdMemCallback(HmdIpd ipd, ulong timepoint);


    public delegate void ImuSubCallback(ImuData data);


    public delegate void ImuMemCallback(ImuData data, ulong timepoint);


    public enum HmdImuSensorPos
    {
        Unknown,
        Centralboard,
        Left,
        Right,
    }


    /// <summary>
    /// Unknown is 0, so a default ProtocolCmdResult is not Ok. ELLETOR_PROT_CMD_OK has the same
    /// value as Ok, and the two compare equal.
    /// </summary>
    public enum ProtocolCmdResult : int
    {
        Unknown = 0,
        Ok = 1,
        InvalidSignature = 2,
        DifferentSn = 3,
        RtcCodeUsedUp = 4,
        ELLETOR_PROT_CMD_OK = Ok,
    }


    public delegate void ProtocolSubCb(ProtocolSubData data);


    /// <summary>
    /// Values 1, 2, 4 and 128 are single bits that combine, e.g. Accelerometer | Gyroscope = 3.
    /// Unknown is uint.MaxValue with every bit set, so a bit test such as (flags &amp; Gyroscope)
    /// != 0 is also true for Unknown.
    /// </summary>
    public enum RawImuDataContentFlags : uint
    {
        Accelerometer = 1,
        Gyroscope = 2,
        Temperature = 4,
        Sync = 128,
        Unknown = 4294967295,
    }

    public delegate void RawImuSubCallback(List<RawImuData> data);

    public delegate void RawImuMemCallback(RawImuData data, ulong timepoint);

    public interface IHmdDevice
    {
        DeviceDesc GetDeviceDesc();


        ulong SubscribeDeviceClosed(DeviceClosedCb devClosedCbFn);


        void UnsubscribeDeviceClosed(ulong devSubId);


        HmdIdent GetIdent();


        HmdHwId GetHwId();


        HmdIpd GetIpd();


        HmdSetIpdResult SetIpd(HmdIpd ipd);


        void SetIpdAsync(HmdIpd ipd);


        ulong SubscribeIpd(IpdSubCallback ipdCbFn);


        void UnsubscribeIpd(ulong ipdSubId);


        ulong SubMemMapIpd(IpdMemCallback ipCbFn);


        void UnsubMemMapIpd(ulong ipdSubId);


        void ResetImu();


        ulong SubscribeImu(ImuSubCallback imuCbFn);


        void UnsubscribeImu(ulong imuSubId);


        ulong SubscribeRawImu(RawImuSubCallback imuCbFn);


        void UnsubscribeRawImu(ulong imuSubId);


        ulong SubMemMapImu(ImuMemCallback imuCbFn);


        void UnsubMemMapImu(ulong imuSubId);


        ulong SubMemMapRawImu(RawImuMemCallback imuCbFn);


        void UnsubMemMapRawImu(ulong imuSubId);


        /// <summary>
        /// Takes the requested length as a ulong and returns the bytes as a List, whereas
        /// SetSdkData takes a plain array.
        /// </summary>
        List<byte> GetSdkData(ulong length);


        void SetSdkData(byte[] data);


        /// <summary>
        /// Returns the command outcome as Item1 of the tuple and a string as Item2.
        /// </summary>
        Tuple<ProtocolCmdResult, string> SendProtocolCommand(string cmd, int timeoutMs);


        ulong SubscribeProtocol(ProtocolSubCb subFn);


        void UnsubscribeProtocol(ulong subId);


        /// <summary>
        /// Each side's brightness is a byte, so each value lies between 0 and 255.
        /// </summary>
        void SetIrLedBrightness(byte left, byte right);


        List<HmdInfoItem> GetHmdInfo(HmdInfoItem.State filter);


        void SetHmdInfo(List<HmdInfoItem> items);
    }
}
