/*
 * Adds an array of allowed values, with its own change event, to a parameter.
 */
using System.ComponentModel;

namespace VR.Tool.Core.Interfaces;

public interface IDeviceParameterWithSupportedValues<TValue> : IDeviceParameter<TValue>, INotifyPropertyChanged
{
    TValue[] SupportedValues { get; }
    event EventHandler SupportedValuesChanged;
}
