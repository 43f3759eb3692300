/*
 * Audio endpoint notifications: the default input or output device changed, or a device's state
 * changed.
 */
using System;

namespace VR.Tool.WpfApp.Services;

public interface IAudioNotificationClient
{
	public event EventHandler DefaultInputDeviceChanged;
	public event EventHandler DefaultOutputDeviceChanged;
	public event EventHandler InputDeviceStateChanged;
	public event EventHandler OutputDeviceStateChanged;
}
