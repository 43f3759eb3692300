/*
 * Manages a native device client. The constructor stores the client, creates a native
 * ManagerInstances block and fetches the client's device manager, which the device calls then use.
 * OpenHmdDevice wraps an opened native headset in HmdDevice, GetDeviceList copies native
 * descriptions into managed DeviceDesc trees, and OpenMrDevice builds an MrDevice over Som or
 * Elletor comms according to the service type. Service event subscriptions share one converter
 * delegate, and each gets a managed id that maps to its callback and to its native subscription
 * id. Dispose destroys the ManagerInstances block and clears all three pointers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using std;
using vc.cppcli.attributes.ag;
using SelmeVik.DevCom;

namespace SelmeVik
{
    internal class DeviceManager : IDeviceManager, IDisposable
    {
        private unsafe ManagerInstances* instances;
        private unsafe elletor.devcom.client.IDeviceManager* instance_manager;
        private unsafe elletor.devcom.client.IDevComClient* instance_client;

        unsafe delegate void SvcDeviceEventCnvCb(elletor.devcom.client.SvcDeviceEventData* data, int mid);
        SvcDeviceEventCnvCb eventCb_cnv;
        /// <summary>
        /// eventCb_outs maps each managed id to its callback and eventCb_ids maps it to the id
        /// native code returned; both are created, with the shared converter, on the first
        /// subscription.
        /// </summary>
        Dictionary<int, SvcDeviceEventCb> eventCb_outs;
        Dictionary<int, int> eventCb_ids;
        /// <summary>
        /// Next managed subscription id; only the post-increment in SubscribeSvcDeviceEvent changes
        /// it.
        /// </summary>
        int m_eventId = 0;

        private SelmeVik.ServiceType serviceType;

        public unsafe DeviceManager(elletor.devcom.client.IDevComClient* client, ServiceType stype) : base()
        {
            instances = (ManagerInstances*)(IntPtr)0;
            instance_manager = (elletor.devcom.client.IDeviceManager*)(IntPtr)0;
            instance_client = (elletor.devcom.client.IDevComClient*)(IntPtr)0;

            this.instance_client = client;
            this.serviceType = stype;

            ManagerInstances* created;
            ManagerInstances* allocated = (ManagerInstances*)Module1.AllocateNew(16ul);
            // ResetManagerInstances runs only on a non-null allocation; otherwise instances stays
            // null.
            if (allocated != null)
            {
                created = Module1.ResetManagerInstances(allocated);
            }
            else
            {
                created = (ManagerInstances*)(IntPtr)0;
            }
            this.instances = created;
            this.instance_manager = Module1.GetDeviceManager(client);
        }

        /// <summary>
        /// Opening fails with HmdException when the device client cannot open the described headset.
        /// </summary>
        public virtual unsafe IHmdDevice OpenHmdDevice(DeviceDesc devDesc)
        {
            // Only devDesc.sn identifies the headset to open; no other description field is
            // passed.
            HmdInstance* dev = Module1.OpenHmdDevice(instance_manager, devDesc.sn);
            if (dev == null)
            {
                throw new HmdException("Cannot open HMD " + devDesc.sn);
            }
            return new HmdDevice(dev);
        }

        public virtual unsafe uint GetApiVersion()
        {
            return Module1.GetApiVersion(instance_client);
        }

        public virtual unsafe List<DeviceDesc> GetDeviceList(DeviceType hwClassMask, bool notInstalled)
        {
            int count;
            // count comes back through out and sets both the list capacity and the loop bound;
            // with count 0 the list is empty.
            elletor.devcom.client.dc.DeviceDesc* descs = Module1.GetDeviceList(instance_manager, (int)hwClassMask, notInstalled, out count);
            List<DeviceDesc> list = new List<DeviceDesc>(count);
            for (int i = 0; i < count; i++)
            {
                // descs + i is pointer arithmetic that steps one native DeviceDesc per index.
                list.Add(ToDeviceDesc(descs + i));
            }
            // The native array is released only after every entry has been copied into managed
            // objects, so the returned list holds no native pointers.
            Module1.ReleaseDeviceList(descs, count);
            return list;
        }

        /// <summary>
        /// Each subscription gets its own id; the one converter passes the native event on to the
        /// callback stored under that id.
        /// </summary>
        public virtual unsafe ulong SubscribeSvcDeviceEvent(SvcDeviceEvent typeMask, DeviceType hwClassMask, SvcDeviceEventCb svcDevEventFn)
        {
            // Lazy setup on the first subscription; the same converter serves every later one.
            if (eventCb_cnv == null)
            {
                eventCb_cnv = new SvcDeviceEventCnvCb(SvcDeviceEventConvert);
                eventCb_outs = new Dictionary<int, SvcDeviceEventCb>();
                eventCb_ids = new Dictionary<int, int>();
            }
            // Post-increment hands out the current value, so the first subscription gets 0 and the
            // second gets 1; the native call receives mid so that events can be routed back.
            int mid = m_eventId++;
            eventCb_outs[mid] = svcDevEventFn;
            eventCb_ids[mid] = Module1.SubscribeSvcDeviceEvent(instance_manager, (int)typeMask, (int)hwClassMask, Marshal.GetFunctionPointerForDelegate(eventCb_cnv), mid);
            // The caller gets the managed id, not the native one; unsubscribe maps it back through
            // eventCb_ids.
            return (ulong)mid;
        }

        public virtual unsafe void UnsubscribeSvcDeviceEvent(ulong subId)
        {
            // subId is cast back to int, so id 1 looks up key 1; an id with no entry makes the
            // indexer throw KeyNotFoundException before any native call.
            Module1.UnsubscribeSvcDeviceEvent(instance_manager, eventCb_ids[(int)subId]);
            eventCb_ids.Remove((int)subId);
            eventCb_outs.Remove((int)subId);
        }

        private unsafe void SvcDeviceEventConvert(elletor.devcom.client.SvcDeviceEventData* data, int mid)
        {
            SvcDeviceEventData eventData = new SvcDeviceEventData();
            eventData.eventType = (SvcDeviceEvent)data->eventType;
            eventData.hwClass = (DeviceType)data->hwClass;
            eventData.serialNumber = new string(data->serialNumber);
            SvcDeviceEventCb cb;
            // Events that arrive for an id already removed find no callback and are dropped.
            if (eventCb_outs.TryGetValue(mid, out cb))
            {
                cb(eventData);
            }
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies a native device description, with its children, into managed objects.
        /// </summary>
        internal static unsafe DeviceDesc ToDeviceDesc(elletor.devcom.client.dc.DeviceDesc* native)
        {
            DeviceDesc desc = new DeviceDesc();
            desc.type = (DeviceType)native->type;
            desc.pos = (DevicePos)native->pos;
            desc.sn = new string(native->sn);
            desc.productName = new string(native->productName);
            desc.manufacturer = new string(native->manufacturer);
            desc.dip = new string(native->dip);
            desc.address = new string(native->address);
            desc.deviceClass = new string(native->deviceClass);
            desc.devInst = native->devInst;
            desc.vid = native->vid;
            desc.pid = native->pid;
            desc.rev = native->rev;
            desc.usbSpeed = (DeviceSpeed)native->usbSpeed;
            desc.isInstalled = native->isInstalled;
            // childCount sets both the capacity and the loop bound, and each child is converted by
            // a recursive call, so nested trees are copied level by level.
            desc.children = new List<DeviceDesc>(native->childCount);
            for (int i = 0; i < native->childCount; i++)
            {
                desc.children.Add(ToDeviceDesc(native->children + i));
            }
            return desc;
        }

        /// <summary>
        /// Native comms for the chosen backend must be prepared before the matching managed comms
        /// object is built. Som selects Som; every other service type falls back to Elletor.
        /// </summary>
        public virtual SelmeVik.DevCom.IMrDevice OpenMrDevice()
        {
            DeviceComms.IDeviceComms deviceComms = null;
            deviceComms = null;

            switch (this.serviceType)
            {
                case ServiceType.Som:
                    {
                        Module1.PrepareSomComms();
                        deviceComms = new DeviceComms.DeviceCommsSom();
                        break;
                    }
                default:
                    {
                        Module1.PrepareElletorComms();
                        deviceComms = new DeviceComms.DeviceCommsElletor();
                        break;
                    }
            }
            System.GC.KeepAlive(this);
            // MrDeviceDesc receives the same service type that chose the comms backend above.
            return new SelmeVik.DevCom.MrDevice(new MrDeviceDesc(serviceType), deviceComms);
        }

        private unsafe void ReleaseNative()
        {
            // Only instances is destroyed, and the manager and client pointers are just cleared;
            // nulling instances after the destroy makes a second call skip it.
            if (this.instances != null)
            {
                Module1.DestroyBea((NativeManagerHandle*)this.instances);
                this.instances = (ManagerInstances*)(IntPtr)0;
            }
            this.instance_manager = (elletor.devcom.client.IDeviceManager*)(IntPtr)0;
            this.instance_client = (elletor.devcom.client.IDevComClient*)(IntPtr)0;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing is released.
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
