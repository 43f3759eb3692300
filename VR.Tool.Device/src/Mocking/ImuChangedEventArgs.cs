/*
 * Carries one ImuData sample as an event payload, fixed once the arguments are constructed.
 */
using System;
using SelmeVik.DevCom;

namespace VR.Tool.Device.Mocking;

public class ImuChangedEventArgs : EventArgs
{
    private readonly ImuData _imuData;

    public ImuChangedEventArgs(ImuData imuData)
    {
        _imuData = imuData;
    }

    public ImuData ImuData
    {
        get { return _imuData; }
    }
}
