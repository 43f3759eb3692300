/*
 * Carries one HmdIpd value as an event payload, fixed at construction.
 */
using System;
using SelmeVik.DevCom;

namespace VR.Tool.Device.Mocking;

public class IpdChangedEventArgs : EventArgs
{
    private readonly HmdIpd _hmdIpd;

    public IpdChangedEventArgs(HmdIpd hmdIpd)
    {
        _hmdIpd = hmdIpd;
    }

    public HmdIpd HmdIpd
    {
        get { return _hmdIpd; }
    }
}
