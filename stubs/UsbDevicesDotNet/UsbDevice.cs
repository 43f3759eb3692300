// Stands in for Vurdalakov.UsbDevicesDotNet (UsbDevice): the USB devices present, by device interface class. There
// are none unless they are added to UsbDevice.Present.
namespace Vurdalakov.UsbDevicesDotNet;

public class UsbDevice
{
    public static List<UsbDevice> Present { get; } = new();

    private readonly Guid _interfaceClassGuid;

    public UsbDevice(Guid interfaceClassGuid, string deviceId, string? parentDeviceId)
    {
        _interfaceClassGuid = interfaceClassGuid;
        DeviceId = deviceId;
        ParentDeviceId = parentDeviceId;
    }

    public string DeviceId { get; }

    public string? ParentDeviceId { get; }

    public static UsbDevice[] GetDevices(Guid interfaceClassGuid) =>
        Present.Where(device => device._interfaceClassGuid == interfaceClassGuid).ToArray();
}
