// Stands in for Vurdalakov.UsbDevicesDotNet (UsbDevice): the USB devices present, by device interface class. There
// are none.
namespace Vurdalakov.UsbDevicesDotNet;

public class UsbDevice
{
    private UsbDevice()
    {
    }

    public string DeviceId { get; }

    public string? ParentDeviceId { get; }

    public static UsbDevice[] GetDevices(Guid interfaceClassGuid) => [];
}
