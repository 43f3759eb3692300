/*
 * Mutable managed record of one device, filled field by field from native data by
 * DeviceManager.ToDeviceDesc; children holds nested records built the same way, so descriptions
 * form a tree.
 */
using System.Collections.Generic;

namespace SelmeVik.DevCom
{
    public class DeviceDesc
    {
        public SelmeVik.DevCom.DeviceType type;
        public SelmeVik.DevCom.DevicePos pos;
        public List<DeviceDesc> children;
        public string sn;
        public string productName;
        public string manufacturer;
        public string dip;
        public string address;
        public string deviceClass;
        public uint devInst;
        public ushort vid;
        public ushort pid;
        public ushort rev;
        public DeviceSpeed usbSpeed;
        public bool isInstalled;
    };
}
