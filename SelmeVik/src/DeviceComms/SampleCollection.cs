/*
 * Sample callback: native data pointer and int size, a native handle, devinst and a double time.
 */
using System;

namespace DeviceComms
{
    public delegate void SampleCallbackDelegate(
        nint data,
        int size,
        nint sample_handle,
        int devinst,
        double time);
}
