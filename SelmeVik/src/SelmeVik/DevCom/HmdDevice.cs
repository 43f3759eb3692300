/*
 * Wraps a native HMD instance, such as the one DeviceManager.OpenHmdDevice returns, and passes the
 * pointer to Module1 for its queries, settings and commands. Each callback kind keeps two fields:
 * the caller's callback, and a converter delegate whose function pointer goes to native code, so
 * the delegate stays reachable while native code may call it. A converter copies native data into
 * managed objects and then calls the stored callback if one is set. Every unsubscribe variant
 * calls Module1.HmdUnsubscribe with its id. Dispose releases the native handle and clears the
 * pointer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using std;
using vc.cppcli.attributes.j;
using elletor.devcom.client;
using elletor.devcom.client.dc;
using SelmeVik;
using SelmeVik.Config;
using SelmeVik.DevCom;

namespace SelmeVik.DevCom
{
    internal class HmdDevice : SelmeVik.DevCom.IHmdDevice, IDisposable
    {
        /// <summary>
        /// Owned native instance; ReleaseNative nulls this field before destroying the handle it
        /// held.
        /// </summary>
        private unsafe HmdInstance* instance = (HmdInstance*)(IntPtr)0;

        private delegate void DeviceClosedSubCallCnv(long ticks);
        /// <summary>
        /// A new subscription of the same kind overwrites both the converter field and the callback
        /// field, because every converter reads the callback field at call time and so reaches only
        /// the latest callback.
        /// </summary>
        private DeviceClosedSubCallCnv deviceClosedCb_cnv = null;
        private SelmeVik.DevCom.DeviceClosedCb deviceClosedCb_out = null;

        /// <summary>
        /// IpdSubConvert stores l, r and f as left, right and focus, and lm and rm as leftMeters
        /// and rightMeters.
        /// </summary>
        private delegate void IpdSubCallCnv(int l, int r, int f, float lm, float rm, long tp);
        private IpdSubCallCnv ipdCb_cnv = null;
        private SelmeVik.DevCom.IpdSubCallback ipdCb_out = null;

        unsafe delegate void ImuSubCallCnv(elletor.devcom.client.dc.ImuData* data);
        private ImuSubCallCnv imuCb_cnv = null;
        private SelmeVik.DevCom.ImuSubCallback imuCb_out = null;

        unsafe delegate void ProtocolSubCallCnv(elletor.devcom.client.ProtocolSubData* data);
        private ProtocolSubCallCnv protocolCb_cnv = null;
        private SelmeVik.DevCom.ProtocolSubCb protocolCb_out = null;

        public unsafe HmdDevice(HmdInstance* dev)
            : base()
        {
            this.instance = dev;
        }

        public virtual unsafe DeviceDesc GetDeviceDesc()
        {
            // ToDeviceDesc copies the native description, strings and child list included, into a
            // new managed DeviceDesc.
            return SelmeVik.DeviceManager.ToDeviceDesc(Module1.HmdGetDeviceDesc(instance));
        }

        public virtual unsafe ulong SubscribeDeviceClosed(SelmeVik.DevCom.DeviceClosedCb devClosedCbFn)
        {
            // The callback field is set before the pointer reaches native code, so the converter
            // finds it from the very first call.
            this.deviceClosedCb_out = devClosedCbFn;
            this.deviceClosedCb_cnv = new DeviceClosedSubCallCnv(this.DeviceClosedSubConvert);
            return Module1.HmdSubscribeDeviceClosed(instance, Marshal.GetFunctionPointerForDelegate(deviceClosedCb_cnv));
        }

        public virtual unsafe void UnsubscribeDeviceClosed(ulong devSubId)
        {
            Module1.HmdUnsubscribe(instance, devSubId);
        }

        public virtual unsafe HmdIdent GetIdent()
        {
            return Module1.HmdGetIdent(instance);
        }

        public virtual unsafe HmdHwId GetHwId()
        {
            return (HmdHwId)Module1.HmdGetHwId(instance);
        }

        public virtual unsafe HmdIpd GetIpd()
        {
            return Module1.HmdGetIpd(instance);
        }

        /// <summary>
        /// SetIpd and SetIpdAsync make the same native call, with the last argument false here and
        /// true there; only this method returns the result.
        /// </summary>
        public virtual unsafe HmdSetIpdResult SetIpd(HmdIpd ipd)
        {
            return Module1.HmdSetIpd(instance, ipd, false);
        }

        public virtual unsafe void SetIpdAsync(HmdIpd ipd)
        {
            Module1.HmdSetIpd(instance, ipd, true);
        }

        public virtual unsafe ulong SubscribeIpd(SelmeVik.DevCom.IpdSubCallback ipdCbFn)
        {
            this.ipdCb_out = ipdCbFn;
            this.ipdCb_cnv = new IpdSubCallCnv(this.IpdSubConvert);
            return Module1.HmdSubscribeIpd(instance, Marshal.GetFunctionPointerForDelegate(ipdCb_cnv));
        }

        public virtual unsafe void UnsubscribeIpd(ulong ipdSubId)
        {
            Module1.HmdUnsubscribe(instance, ipdSubId);
        }

        public virtual unsafe void UnsubMemMapIpd(ulong ipdSubId)
        {
            Module1.HmdUnsubscribe(instance, ipdSubId);
        }

        public virtual unsafe void ResetImu()
        {
            Module1.HmdResetImu(instance);
        }

        public virtual unsafe ulong SubscribeImu(SelmeVik.DevCom.ImuSubCallback imuCbFn)
        {
            this.imuCb_out = imuCbFn;
            this.imuCb_cnv = new ImuSubCallCnv(this.ImuSubConvert);
            return Module1.HmdSubscribeImu(instance, Marshal.GetFunctionPointerForDelegate(imuCb_cnv));
        }

        public virtual unsafe void UnsubscribeImu(ulong imuSubId)
        {
            Module1.HmdUnsubscribe(instance, imuSubId);
        }

        public virtual unsafe void UnsubscribeRawImu(ulong imuSubId)
        {
            Module1.HmdUnsubscribe(instance, imuSubId);
        }

        public virtual unsafe void UnsubMemMapImu(ulong imuSubId)
        {
            Module1.HmdUnsubscribe(instance, imuSubId);
        }

        public virtual unsafe void UnsubMemMapRawImu(ulong imuSubId)
        {
            Module1.HmdUnsubscribe(instance, imuSubId);
        }

        public virtual unsafe System.Collections.Generic.List<byte> GetSdkData(ulong length)
        {
            return Module1.HmdGetSdkData(instance, length);
        }

        public virtual unsafe void SetSdkData(byte[] data)
        {
            Module1.HmdSetSdkData(instance, data);
        }

        public virtual unsafe Tuple<ProtocolCmdResult, string> SendProtocolCommand(string cmd, int timeoutMs)
        {
            string response;
            // The native int result is cast to ProtocolCmdResult and returned in the tuple
            // together with the out response.
            ProtocolCmdResult result = (ProtocolCmdResult)Module1.HmdSendProtocolCommand(instance, cmd, timeoutMs, out response);
            return new Tuple<ProtocolCmdResult, string>(result, response);
        }

        public virtual unsafe ulong SubscribeProtocol(SelmeVik.DevCom.ProtocolSubCb subFn)
        {
            this.protocolCb_out = subFn;
            this.protocolCb_cnv = new ProtocolSubCallCnv(this.ProtocolSubConvert);
            return Module1.HmdSubscribeProtocol(instance, Marshal.GetFunctionPointerForDelegate(protocolCb_cnv));
        }

        public virtual unsafe void UnsubscribeProtocol(ulong subId)
        {
            Module1.HmdUnsubscribe(instance, subId);
        }

        public virtual unsafe void SetIrLedBrightness(byte left, byte right)
        {
            Module1.HmdSetIrLedBrightness(instance, left, right);
        }

        /// <summary>
        /// State values are bit flags, so Any (0x0f) equals NotContained | NotDetectable |
        /// NotConnected | Connected, that is 1 | 2 | 4 | 8; Unknown (0xff) is a separate value.
        /// </summary>
        public virtual unsafe System.Collections.Generic.List<SelmeVik.DevCom.HmdInfoItem> GetHmdInfo(SelmeVik.DevCom.HmdInfoItem.State filter)
        {
            return Module1.HmdGetHmdInfo(instance, filter);
        }

        public virtual unsafe void SetHmdInfo(System.Collections.Generic.List<SelmeVik.DevCom.HmdInfoItem> items)
        {
            Module1.HmdSetHmdInfo(instance, items);
        }
        public virtual ulong SubMemMapIpd(SelmeVik.DevCom.IpdMemCallback ipCbFn)
        {
            throw new HmdException("Not implemented - not needed in VR Tool");
        }

        public virtual ulong SubscribeRawImu(SelmeVik.DevCom.RawImuSubCallback imuCbFn)
        {
            throw new HmdException("Not implemented - not needed in VR Tool");
        }

        public virtual ulong SubMemMapImu(SelmeVik.DevCom.ImuMemCallback imuCbFn)
        {
            throw new HmdException("Not implemented - not needed in VR Tool");
        }

        public virtual ulong SubMemMapRawImu(SelmeVik.DevCom.RawImuMemCallback imuCbFn)
        {
            throw new HmdException("Not implemented - not needed in VR Tool");
        }


        private unsafe void ReleaseNative()
        {
            // The pointer is copied and the field cleared before the destroy, so a second call
            // finds null and skips it, and the handle is destroyed at most once.
            HmdInstance* toRelease = instance;
            instance = (HmdInstance*)(IntPtr)0;
            if (toRelease != null)
            {
                // The instance pointer is cast to NativeHmdHandle* for destruction.
                Module1.DestroyNativeHmdHandle((NativeHmdHandle*)toRelease);
            }
        }

        private void DeviceClosedSubConvert(long ticks)
        {
            // translate convert to actual csharp type
            DeviceClosedData data = new SelmeVik.DevCom.DeviceClosedData();
            // The native tick value becomes the timestamp unchanged.
            data.timeStamp = ticks;
            if (this.deviceClosedCb_out != null)
            {
                this.deviceClosedCb_out(data);
            }
            // Keeps this device reachable until the callback has returned.
            System.GC.KeepAlive(this);
        }

        private void IpdSubConvert(int l, int r, int f, float lm, float rm, long tp)
        {
            HmdIpd ipd = new HmdIpd();
            // In the default unchecked context, casting int to uint keeps the bit pattern, so -1
            // arrives as 4294967295.
            ipd.left = (uint)l;
            ipd.right = (uint)r;
            ipd.focus = (uint)f;
            ipd.leftMeters = lm;
            ipd.rightMeters = rm;
            if (ipdCb_out != null)
            {
                ipdCb_out(ipd);
            }
            System.GC.KeepAlive(this);
        }

        unsafe private void ImuSubConvert(elletor.devcom.client.dc.ImuData* data)
        {
            ImuData imu = new ImuData();
            // Fields are copied out of the native struct one by one, and the rotation is rebuilt
            // as a new QuaternionF from x, y, z and w.
            imu.timeFw = data->timeFw;
            imu.timeOs = data->timeOs;
            imu.seqNum = data->seqNum;
            imu.delayUs = data->delayUs;
            imu.rotation = new QuaternionF();
            imu.rotation.x = data->x;
            imu.rotation.y = data->y;
            imu.rotation.z = data->z;
            imu.rotation.w = data->w;
            if (imuCb_out != null)
            {
                imuCb_out(imu);
            }
            System.GC.KeepAlive(this);
        }

        unsafe private void ProtocolSubConvert(elletor.devcom.client.ProtocolSubData* data)
        {
            // convert to c# type
            ProtocolSubData protocolData = new SelmeVik.DevCom.ProtocolSubData();
            // The native pointer is treated as a NativeCharBuffer, and its text is copied into a
            // managed string before the callback runs, so the callback receives only managed data.
            protocolData.message = new string(Module1.GetCharBufferText((NativeCharBuffer*)data));
            if (protocolCb_out != null)
            {
                protocolCb_out(protocolData);
            }
            System.GC.KeepAlive(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing is released; the class declares no finalizer that would
            // pass false.
            if (disposing)
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }
}
