/*
 * Read-only device value; out lets IDeviceValue<string> be used as IDeviceValue<object>.
 */
using System.ComponentModel;

namespace VR.Tool.Core.Interfaces;

public interface IDeviceValue<out TValue> : INotifyPropertyChanged
{
    TValue Value { get; }
    event EventHandler ValueChanged;
    void UpdateValue();
}
