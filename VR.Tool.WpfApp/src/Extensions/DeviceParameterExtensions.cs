/*
 * Registers and removes ValueChanged handlers, and registers SupportedValuesChanged handlers, on
 * device parameters through WPF's WeakEventManager. The manager attaches to the source event by
 * its name and holds the listener weakly, so a subscription alone does not keep the listener
 * alive.
 */
using System;
using VR.Tool.Core.Interfaces;
using System.Windows;

namespace VR.Tool.WpfApp.Extensions;

public static class DeviceParameterExtensions
{
    public static void RegisterValueChangedWeakEventHandler<T>(this IDeviceParameter<T> deviceParameter, EventHandler<EventArgs> eventHandler)
    {
        // nameof yields the plain event name "ValueChanged", which the manager uses to find the
        // event on the source.
        WeakEventManager<IDeviceParameter<T>, EventArgs>.AddHandler(deviceParameter, nameof(deviceParameter.ValueChanged), eventHandler);
    }

    public static void UnregisterValueChangedWeakEventHandler<T>(this IDeviceParameter<T> deviceParameter, EventHandler<EventArgs> eventHandler)
    {
        // The same handler instance passed to the register call has to be given here for the
        // manager to find and remove it.
        WeakEventManager<IDeviceParameter<T>, EventArgs>.RemoveHandler(deviceParameter, nameof(deviceParameter.ValueChanged), eventHandler);
    }

    public static void RegisterSupportedValuesChangedWeakEventHandler<T>(this IDeviceParameterWithSupportedValues<T> deviceParameter, EventHandler<EventArgs> eventHandler)
    {
        WeakEventManager<IDeviceParameterWithSupportedValues<T>, EventArgs>.AddHandler(deviceParameter, nameof(deviceParameter.SupportedValuesChanged), eventHandler);
    }
}
