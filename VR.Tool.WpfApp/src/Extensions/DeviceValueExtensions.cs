/*
 * Subscribes to an IDeviceValue's ValueChanged event through WeakEventManager, so the subscriber
 * is held only weakly.
 */
using VR.Tool.Core.Interfaces;
using System;
using System.Windows;

namespace VR.Tool.WpfApp.Extensions;

public static class DeviceValueExtensions
{
    public static void RegisterValuesChangedWeakEventHandler<T>(this IDeviceValue<T> deviceValue, EventHandler<EventArgs> eventHandler)
    {
        WeakEventManager<IDeviceValue<T>, EventArgs>.AddHandler(deviceValue, nameof(IDeviceValue<T>.ValueChanged), eventHandler);
    }
}
