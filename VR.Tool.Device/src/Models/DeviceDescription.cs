/*
 * Holds the USB-level details of one device: identity strings, address and class, vendor, product
 * and revision IDs, connection ID and speed. The Children array lets descriptions nest, so a
 * device and the devices below it form a tree.
 */
using SelmeVik.DevCom;

namespace VR.Tool.Device.Models;

public class DeviceDescription
{
    public DeviceType Type { get; set; }

    public DeviceDescription[] Children { get; set; }

    public string SerialNumber { get; set; }

    public string ProductName { get; set; }

    public string Manufacturer { get; set; }

    public string DeviceUsbDescriptor { get; set; }

    public string Address { get; set; }

    public string DeviceClass { get; set; }

    public uint ConnectionId { get; set; }

    public ushort VendorId { get; set; }

    public ushort ProductId { get; set; }

    public ushort RevisionVersion { get; set; }

    public DeviceSpeed UsbSpeed { get; set; }
}
