/*
 * Fake device value holding the constructor argument as a read-only Value; ValueChanged starts
 * with a no-op handler so it is not null.
 */
using System.ComponentModel;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Tests.Core.Fakers
{
    public class DeviceValueFaker<T>(T value) : IDeviceValue<T>
    {
        public event EventHandler ValueChanged = new((s, e) => { });

        public event PropertyChangedEventHandler PropertyChanged;

        public T Value { get; } = value;


        public void UpdateValue()
        {
        }
    }
}
