namespace VR.Tool.WpfApp.Models;

/// <summary>
/// A node of the USB device tree. One made without a system device is the virtual root.
/// </summary>
public class UsbDevice
{
    public UsbDevice()
    {
    }

    public UsbDevice(Vurdalakov.UsbDevicesDotNet.UsbDevice usbDevice)
    {
        DeviceId = usbDevice.DeviceId;
        ParentDeviceId = usbDevice.ParentDeviceId;
    }

    public string? DeviceId { get; }

    public string? ParentDeviceId { get; }

    public List<UsbDevice> TreeViewItems { get; } = new();
}
