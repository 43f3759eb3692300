/*
 * Builds a tree of USB hubs and devices from three device-interface classes read through
 * Vurdalakov.UsbDevicesDotNet. Members of internalHubsClass sit under a blank virtual root; hubs
 * are attached beneath the parent whose DeviceId matches their ParentDeviceId case-insensitively,
 * and FillUsbHub recurses down the hubs, hanging matching devices on each hub it visits.
 */
using VR.Tool.WpfApp.Models;
using UsbDevice = VR.Tool.WpfApp.Models.UsbDevice;

namespace VR.Tool.WpfApp.Services;

public class UsbDeviceEnumerator : IUsbDeviceEnumerator
{
    public UsbDevice GetUsbDevicesTree()
    {
        var devicesClass = GetUsbDevices("A5DCBF10-6530-11D2-901F-00C04FB951ED");
        var hubsAndControllersClass = GetUsbDevices("F18A0E88-C30C-11D0-8815-00A0C906BED8");
        var internalHubsClass = GetUsbDevices("3ABF6F2D-71C4-462A-8A92-1E6861E6AF27");

        var virtualRootHub = new UsbDevice();

        foreach (var internalHub in internalHubsClass)
        {
            // Children are cleared before refilling, so rebuilding the same objects does not leave
            // duplicate entries.
            internalHub.TreeViewItems.Clear();

            foreach (var hub in hubsAndControllersClass)
            {
                if (hub.ParentDeviceId is null)
                {
                    continue;
                }

                if (!hub.ParentDeviceId.Equals(internalHub.DeviceId, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }

                internalHub.TreeViewItems.Add(hub);

                FillUsbHub(hub, hubsAndControllersClass, devicesClass);
            }

            virtualRootHub.TreeViewItems.Add(internalHub);
        }

        return virtualRootHub;
    }

    private void FillUsbHub(UsbDevice hub, UsbDevice[] usbHubs, UsbDevice[] usbDevices, int level = 0)
    {
        hub.TreeViewItems.Clear();

        foreach (var usbHub in usbHubs)
        {
            if (usbHub.ParentDeviceId is null)
            {
                continue;
            }

            // level is 0 for a hub directly under an internal hub; child hubs are added only while
            // level is below 3, so at most three further hub layers appear, though devices are
            // still hung on every visited hub. The cap also ends recursion if parent links form a
            // loop.
            if (!usbHub.ParentDeviceId.Equals(hub.DeviceId, StringComparison.CurrentCultureIgnoreCase) || level >= 3)
            {
                continue;
            }

            hub.TreeViewItems.Add(usbHub);

            FillUsbHub(usbHub, usbHubs, usbDevices, level + 1);
        }

        foreach (var usbDevice in usbDevices)
        {
            if (usbDevice.ParentDeviceId is null)
            {
                continue;
            }

            if (!usbDevice.ParentDeviceId.Equals(hub.DeviceId, StringComparison.CurrentCultureIgnoreCase))
            {
                continue;
            }

            hub.TreeViewItems.Add(usbDevice);
        }
    }

    private UsbDevice[] GetUsbDevices(string guid)
    {
        var devices = Vurdalakov.UsbDevicesDotNet.UsbDevice.GetDevices(new Guid(guid));
        var usbDevices = new List<UsbDevice>();

        foreach (var usbDevice in devices)
        {
            usbDevices.Add(new UsbDevice(usbDevice));
        }

        return usbDevices.ToArray();
    }
}
