/*
 * Buffers a device parameter's value for editing. The constructor copies the current value and
 * subscribes through RegisterValueChangedWeakEventHandler. Every ValueChanged overwrites the
 * buffer, and Update or UpdateCommand writes the buffer back.
 */
using Selvelix.Common.Bindable;
using Selvelix.WPF.Utils.Commands;
using System.Windows.Input;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Extensions;

namespace VR.Tool.WpfApp.ViewModels;

public class DeferredDeviceParameterViewModel<T> : BindableBase
{
    private readonly IDeviceParameter<T> _deviceParameter;
    /// <summary>
    /// Seeded from the parameter on construction and refreshed on each ValueChanged.
    /// </summary>
    private T _value;

    public DeferredDeviceParameterViewModel(IDeviceParameter<T> deviceParameter)
    {
        _deviceParameter = deviceParameter;
        _value = _deviceParameter.Value;
        _deviceParameter.RegisterValueChangedWeakEventHandler(DeviceParameter_ValueChanged);
        UpdateCommand = new RelayCommand(
            _ => Update(),
            () => true);
    }

    public T Value
    {
        get => _value;
        set
        {
            if (!SetProperty(ref _value, value))
            {
                return;
            }
        }
    }

    public ICommand UpdateCommand { get; }

    public void Update()
    {
        // A null buffer, possible when T is a reference or nullable type, is skipped and leaves
        // the device parameter unchanged.
        if (Value == null)
        {
            return;
        }

        _deviceParameter.Value = Value;
    }

    private void DeviceParameter_ValueChanged(object? sender, EventArgs e)
    {
        Value = _deviceParameter.Value;
    }
}
