/*
 * Event data carrying the key or value path of a changed registry entry.
 */
using System;

namespace VR.Tool.Core.Services.Registers;

public class RegisterValueChangedEventArgs : EventArgs
{
    public RegisterValueChangedEventArgs(string key)
    {
        Key = key;
    }

    public string Key { get; }
}
