/*
 * Declares how HMD and MR devices are opened, how devices are listed by DeviceType mask and how
 * service device events are subscribed to.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elletor.Rr;
using Elletor.Rr.Client;
using SelmeVik.DevCom;

namespace SelmeVik
{
    public delegate void SvcDeviceEventCb(SvcDeviceEventData data);

    public interface IDeviceManager
    {
        IHmdDevice OpenHmdDevice(DeviceDesc devDesc);


        IMrDevice OpenMrDevice();


        uint GetApiVersion();


        List<DeviceDesc> GetDeviceList(DeviceType hwClassMask, [MarshalAs(UnmanagedType.U1)] bool notInstalled);


        /// <summary>
        /// typeMask Any (255) covers both the arrival bit (1) and the removal bit (2). hwClassMask
        /// combines DeviceType bits, e.g. Hmd | MrCam = 17.
        /// </summary>
        ulong SubscribeSvcDeviceEvent(SvcDeviceEvent typeMask, DeviceType hwClassMask, SvcDeviceEventCb svcDevEventFn);


        void UnsubscribeSvcDeviceEvent(ulong subId);
    }
}
