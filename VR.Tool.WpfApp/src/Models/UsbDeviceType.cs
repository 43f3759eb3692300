/*
 * Kinds of node in a USB device tree: controller, hub or device.
 */
using VR.Tool.Common.Attributes;

namespace VR.Tool.WpfApp.Models;

[InfinitusTool]
public enum UsbDeviceType
{
	Controller,
	Hub,
	Device
}
