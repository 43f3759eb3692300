using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelmeVik.DevCom;
using static DeviceComms.IDeviceComms;

namespace SelmeVik.DevCom
{
    /// <summary>
    /// Represents static information about the Mixed Reality Head Mounted Display and
    /// provides control commands.
    /// </summary>
    public interface IMrDevice
    {
        /* default timeout of waiting for Mr device opened */
        static public int DefaultConnectionTimeout = 5000;
        /// <summary>
        ///Read device info
        /// </summary>
        /// <returns>bool: success</returns> 
        [return: MarshalAs(UnmanagedType.U1)]
        bool ReadDeviceInfo();
        /// <summary>
        /// Moduleinfo register data
        /// </summary>
        /// <returns>MRModuleInfo</returns>
        List<DeviceComms.MRModuleInfo> ModuleInfoList();
        //
        // Summary:
        //     Moduleinfo register data
        DeviceComms.MRModuleInfo MasterModuleInfo();
        //
        // Summary:
        //     Moduleinfo register data
        DeviceComms.MRModuleInfo SlaveModuleInfo();
        //
        // Summary:
        //     Checks the device is connected
        //
        // Returns:
        //     bool: connected
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsConnected();
        //
        // Summary:
        //     Wait until device is detected and connected.
        //
        // Parameters:
        //   timeout:
        //     timeout value
        //
        // Returns:
        //     bool: connected
        [return: MarshalAs(UnmanagedType.U1)]
        bool WaitForDeviceConnection(int timeout, DeviceComms.FlashCallbackDelegate progressCallback);
        //
        // Summary:
        //     Get number of connected modules
        //
        // Returns:
        //     int: number of connected modules
        int ModulesCount();
        /// <summary>
        /// Tests the streaming connection of the device.
        /// </summary>
        /// <returns>StreamingConnectionInfo: The streaming connection info.</returns>
        MrStreamingConnectionInfo TestStreamingConnection();
        /// <summary>
        /// Triggers a USB-reset of the device with specific DevInstance.
        /// </summary>
        /// <param name="devinst"> The device instance</param>
        /// <returns>bool: successfully reset.</returns>
        /// 
        [return: MarshalAs(UnmanagedType.U1)]
        bool Reset(int devinst);

        /// <summary>
        /// Restores firmware on the device.
        /// </summary>
        /// <param name="devinst"> The device instance.</param>
        /// <param name="progressCallback"> _(Optional)_ The progress callback.</param>
        /// <returns>bool: success</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool RestoreFirmware(int devinst, DeviceComms.FlashCallbackDelegate progressCallback);

        /// <summary>
        /// Updates the device with new firmware. Firmware image file must be provided. 
        /// </summary>
        /// <param name="filepath">The firmware image file path.</param>
        /// <param name="options">The device action options.</param>
        /// <param name="progressCallback"> _(Optional)_ The progress callback.</param>
        /// <returns>string: result</returns>
        string UpdateFirmware(string filepath, MrBringupOptions options, DeviceComms.FlashCallbackDelegate progressCallback);

        string Hwid();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsMr3(string hwid);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsMr3();
    }

    /// <summary>
    /// Defaults to a failed test with no info text until a test fills it in.
    /// </summary>
    public class MrStreamingConnectionInfo
    {
        public bool testSuccessful;
        public string infoString;

        public MrStreamingConnectionInfo()
        {
            this.testSuccessful = false;
            this.infoString = null;
        }
    }

    /// <summary>
    /// Every option starts as null, meaning unset.
    /// </summary>
    public class MrBringupOptions
    {
        public string SelectedHwid;
        public string SerialListFile;
        public string BootloaderImageFile;
        public string FPGABitstreamFile;
        public string SetIsoc;
        public string SetStandalone;
        public string SerialNumber;
        public MrBringupOptions()
        {
            this.SelectedHwid = null;
            this.SerialListFile = null;
            this.BootloaderImageFile = null;
            this.FPGABitstreamFile = null;
            this.SetIsoc = null;
            this.SetStandalone = null;
            this.SerialNumber = null;
        }
    }
}
