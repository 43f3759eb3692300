/*
 * Event arguments carrying the new IpdData, read-only after the constructor sets it.
 */
using System;
using VR.Tool.Device.Models;

namespace VR.Tool.Device.EventArguments
{
    public class IpdChangedEventArgs : EventArgs
    {
        public IpdChangedEventArgs(IpdData ipdData)
        {
            IpdData = ipdData;
        }

        public IpdData IpdData { get; }
    }
}
