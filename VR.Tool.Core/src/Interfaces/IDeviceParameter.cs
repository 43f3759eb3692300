/*
 * Settable form of IDeviceValue, with the same ValueChanged event and UpdateValue method.
 */
using System.ComponentModel;

namespace VR.Tool.Core.Interfaces;

public interface IDeviceParameter<TValue> : INotifyPropertyChanged
{
    TValue Value { get; set; }
    event EventHandler ValueChanged;
    void UpdateValue();
}
