/*
 * Contract for finding devices and opening connections to HMDs and the MR camera. Events report
 * closed devices, changes in available devices or cameras, and failures in background tasks.
 */
using System;
using System.Collections.Generic;
using SelmeVik.DevCom;
using VR.Tool.Common;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;

namespace VR.Tool.Device.Interfaces
{
    public interface IDeviceConnectionService
    {
        event EventHandler<DeviceEventArgs> DeviceClosed;
        event EventHandler AvailableDevicesChanged;
        event EventHandler AvailableMrCamerasChanged;
        event EventHandler<Exception> BackgroundTaskFailed;

        void Initialize();

        Task TerminateAsync();

        IEnumerable<DeviceDescription> GetAvailableDevices();

        /// <summary>
        /// Opens the HMD whose serial number is given, as found among the descriptions from
        /// GetAvailableDevices.
        /// </summary>
        IHmdDevice OpenDevice(string serialNumber);

        IMrDevice OpenMrDevice();
    }
}
