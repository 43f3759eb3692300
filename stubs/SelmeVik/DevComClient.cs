// Stand-in for the vendor's devcom client library (dcc) and its HMD service as SelmeVik calls them, with no
// headset attached: the device list is empty, device events never come, opening a headset fails and every call
// on a headset fails with HmdException. Also the service's VR display query (no display found) and shortcut
// capture (no keyboard hook here: it waits for the timeout or CancelGet and captures nothing).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using SelmeVik.DevCom;

internal unsafe partial class Module1
{
    /// <summary>
    /// The devcom client API version this stand-in reports.
    /// </summary>
    private const uint DevComApiVersion = 1;
    private static int lastSvcEventSubscription;
    private static readonly ManualResetEventSlim shortcutCancelled = new ManualResetEventSlim();

    internal static elletor.devcom.dccdll.DccDll* LoadDccDll() => (elletor.devcom.dccdll.DccDll*)NativeMemory.AllocZeroed(1);
    internal static elletor.devcom.client.IDeviceManager* GetDeviceManager(elletor.devcom.client.IDevComClient* client) => (elletor.devcom.client.IDeviceManager*)client;
    internal static uint GetApiVersion(elletor.devcom.client.IDevComClient* client) => DevComApiVersion;

    internal static elletor.devcom.client.dc.DeviceDesc* GetDeviceList(elletor.devcom.client.IDeviceManager* manager, int hwClassMask, bool notInstalled, out int count)
    {
        count = 0;
        return null;
    }

    internal static void ReleaseDeviceList(elletor.devcom.client.dc.DeviceDesc* descs, int count) => NativeMemory.Free(descs);

    internal static int SubscribeSvcDeviceEvent(elletor.devcom.client.IDeviceManager* manager, int typeMask, int hwClassMask, IntPtr callback, int context)
        => Interlocked.Increment(ref lastSvcEventSubscription);

    internal static void UnsubscribeSvcDeviceEvent(elletor.devcom.client.IDeviceManager* manager, int subId) { }
    internal static HmdInstance* OpenHmdDevice(elletor.devcom.client.IDeviceManager* manager, string serialNumber) => null;

    private static HmdException NoHeadset() => new HmdException("No HMD connected.");
    internal static elletor.devcom.client.dc.DeviceDesc* HmdGetDeviceDesc(HmdInstance* dev) => throw NoHeadset();
    internal static ulong HmdSubscribeDeviceClosed(HmdInstance* dev, IntPtr callback) => throw NoHeadset();
    internal static ulong HmdSubscribeIpd(HmdInstance* dev, IntPtr callback) => throw NoHeadset();
    internal static ulong HmdSubscribeImu(HmdInstance* dev, IntPtr callback) => throw NoHeadset();
    internal static ulong HmdSubscribeProtocol(HmdInstance* dev, IntPtr callback) => throw NoHeadset();
    internal static void HmdUnsubscribe(HmdInstance* dev, ulong subId) => throw NoHeadset();
    internal static HmdIdent HmdGetIdent(HmdInstance* dev) => throw NoHeadset();
    internal static int HmdGetHwId(HmdInstance* dev) => throw NoHeadset();
    internal static HmdIpd HmdGetIpd(HmdInstance* dev) => throw NoHeadset();
    internal static HmdSetIpdResult HmdSetIpd(HmdInstance* dev, HmdIpd ipd, bool async) => throw NoHeadset();
    internal static void HmdResetImu(HmdInstance* dev) => throw NoHeadset();
    internal static List<byte> HmdGetSdkData(HmdInstance* dev, ulong length) => throw NoHeadset();
    internal static void HmdSetSdkData(HmdInstance* dev, byte[] data) => throw NoHeadset();
    internal static int HmdSendProtocolCommand(HmdInstance* dev, string cmd, int timeoutMs, out string response) => throw NoHeadset();
    internal static void HmdSetIrLedBrightness(HmdInstance* dev, byte left, byte right) => throw NoHeadset();
    internal static List<HmdInfoItem> HmdGetHmdInfo(HmdInstance* dev, HmdInfoItem.State filter) => throw NoHeadset();
    internal static void HmdSetHmdInfo(HmdInstance* dev, List<HmdInfoItem> items) => throw NoHeadset();

    internal static void SetDirectModeEnabled(bool enable) { }
    internal static int GetVrDisplayState() => 0;

    internal static string GetShortcut(ushort timeout)
    {
        shortcutCancelled.Reset();
        shortcutCancelled.Wait(timeout);
        return "";
    }

    internal static void CancelGetShortcut() => shortcutCancelled.Set();
}
