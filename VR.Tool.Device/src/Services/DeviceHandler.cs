/*
 * Holds one headset's description and a one-way state: it starts Available, SetOpened works only
 * from Available and SetClosed only from Opened, and any other transition throws
 * InvalidOperationException.
 */
using System;
using SelmeVik;
using SelmeVik.DevCom;

namespace VR.Tool.Device.Services;

internal class DeviceHandler
{
    public DeviceHandler(DeviceDesc deviceDescription)
    {
        DeviceDescription = deviceDescription;
        State = DeviceState.Available;
    }

    public DeviceDesc DeviceDescription { get; }

    public DeviceState State { get; private set; }

    /// <summary>
    /// Same sn value the service uses as its dictionary key.
    /// </summary>
    public string SerialNumber => DeviceDescription.sn;

    public void SetOpened()
    {
        if (State != DeviceState.Available)
        {
            throw new InvalidOperationException($"Cannot be set as Opened from {State} state. It is possible only from Available state.");
        }

        State = DeviceState.Opened;
    }

    public void SetClosed()
    {
        if (State != DeviceState.Opened)
        {
            throw new InvalidOperationException($"Cannot be set as Closed from {State} state. It is possible only from Opened state.");
        }

        State = DeviceState.Closed;
    }
}
