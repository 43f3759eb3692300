/*
 * Converts a raw device descriptor tree into the model type field by field, recursing through
 * children so the whole hierarchy is copied; recursion ends at nodes whose child collection is
 * empty.
 */
using VR.Tool.Device.Models;

namespace VR.Tool.Device.MappingExtensions
{
    public static class DeviceDescriptionExtensionMappingExtension
    {
        public static DeviceDescription ToDeviceDescription(this SelmeVik.DevCom.DeviceDesc deviceDesc)
        {
            return new DeviceDescription
            {
                Type = deviceDesc.type,
                Children = deviceDesc.children.Select(c => c.ToDeviceDescription()).ToArray(),
                SerialNumber = deviceDesc.sn,
                ProductName = deviceDesc.productName,
                Manufacturer = deviceDesc.manufacturer,
                DeviceUsbDescriptor = deviceDesc.dip,
                Address = deviceDesc.address,
                DeviceClass = deviceDesc.deviceClass,
                ConnectionId = deviceDesc.devInst,
                VendorId = deviceDesc.vid,
                ProductId = deviceDesc.pid,
                RevisionVersion = deviceDesc.rev,
                UsbSpeed = deviceDesc.usbSpeed
            };
        }
    }
}
