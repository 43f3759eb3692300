/*
 * Buffers a register value for deferred editing. The value is seeded from the register and
 * refreshed by a handler attached through RegisterWeakEventHandler. It is written back only by
 * Update or UpdateCommand. If the register then raises its change event, Value is reset to
 * whatever the register holds.
 */
using Selvelix.Common.Bindable;
using Selvelix.WPF.Utils.Commands;
using System.Windows.Input;
using VR.Tool.Core.Models.Registers;
using VR.Tool.WpfApp.Extensions;

namespace VR.Tool.WpfApp.ViewModels;

public class DeferredRegisterViewModel<T> : BindableBase
{
    private readonly IRegister<T> _register;
    private T _value;

    public DeferredRegisterViewModel(IRegister<T> register)
    {
        _register = register;
        _value = register.Value;
        _register.RegisterWeakEventHandler(Register_ValueChanged);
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

    /// <summary>
    /// Writes the buffer as it is; unlike the device-parameter variant, there is no null check.
    /// </summary>
    public void Update()
    {
        _register.Value = Value;
    }

    private void Register_ValueChanged(object? sender, EventArgs e)
    {
        Value = _register.Value;
    }
}
