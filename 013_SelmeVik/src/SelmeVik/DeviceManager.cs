using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using std;
using vc.cppcli.attributes.ag;
using SelmeVik.DevCom;

namespace SelmeVik
{
    /// <summary>
    /// Owns a native manager-instances block and builds MR devices based on the service type.
    /// </summary>
    internal class DeviceManager : IDeviceManager, IDisposable
    {
        private unsafe ManagerInstances* instances;
        private unsafe elletor.devcom.client.IDeviceManager* instance_manager;
        private unsafe elletor.devcom.client.IDevComClient* instance_client;

        unsafe delegate void SvcDeviceEventCnvCb(elletor.devcom.client.SvcDeviceEventData* data, int mid);
        SvcDeviceEventCnvCb eventCb_cnv;
        Dictionary<int, SvcDeviceEventCb> eventCb_outs;
        /// <summary>
        /// Ids start at 0 through m_eventId.
        /// </summary>
        Dictionary<int, int> eventCb_ids;
        int m_eventId = 0;

        private SelmeVik.ServiceType serviceType;

        /// <summary>
        /// Fields are nulled first so an allocation failure leaves a consistent state.
        /// </summary>
        public unsafe DeviceManager(elletor.devcom.client.IDevComClient* client, ServiceType stype) : base()
        {
            instances = (ManagerInstances*)(IntPtr)0;
            instance_manager = (elletor.devcom.client.IDeviceManager*)(IntPtr)0;
            instance_client = (elletor.devcom.client.IDevComClient*)(IntPtr)0;

            this.instance_client = client;
            this.serviceType = stype;

            ManagerInstances* created;
            // Allocates 16 bytes, which must match the native object size; a null allocation
            // leaves instances null, and ReleaseNative skips null.
            ManagerInstances* allocated = (ManagerInstances*)Module1.AllocateNew(16ul);
            if (allocated != null)
            {
                created = Module1.ResetManagerInstances(allocated);
            }
            else
            {
                created = (ManagerInstances*)(IntPtr)0;
            }
            this.instances = created;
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
            return new SelmeVik.DevCom.MrDevice(new MrDeviceDesc(serviceType), deviceComms);
        }

        /// <summary>
        /// Safe to call twice: instances is set to null after it is destroyed. The manager and
        /// client pointers are only forgotten here, not freed.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.instances != null)
            {
                Module1.DestroyBea((NativeManagerHandle*)this.instances);
                this.instances = (ManagerInstances*)(IntPtr)0;
            }
            this.instance_manager = (elletor.devcom.client.IDeviceManager*)(IntPtr)0;
            this.instance_client = (elletor.devcom.client.IDevComClient*)(IntPtr)0;
        }

        /// <summary>
        /// Native release runs only when disposing is true, never from a finalizer.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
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
