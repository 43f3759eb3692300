/*
 * Enumerates USB devices and returns them as a tree under a single root UsbDevice.
 */
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.Services;

public interface IUsbDeviceEnumerator
{
	UsbDevice GetUsbDevicesTree();
}
