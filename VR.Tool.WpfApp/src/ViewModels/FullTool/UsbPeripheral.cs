/*
 * Holds the bindable state of one USB peripheral. Its type is fixed at construction, while the
 * enabled, power-save, state and availability flags can be set and raise change notifications
 * through SetProperty. The constructor assigns the flags through these properties, so their
 * initial values also pass through SetProperty.
 */
using Selvelix.Common.Bindable;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class UsbPeripheral : BindableBase
{
    private bool _isEnabled;
    private bool _powerSave;
    private bool _state;
    private bool _available;

    public UsbPeripheral(string type, bool isEnabled, bool powerSave, bool state, bool available)
    {
        Type = type;
        IsEnabled = isEnabled;
        PowerSave = powerSave;
        State = state;
        Available = available;
    }

    public string Type { get; }

    public bool IsEnabled
    {
        get => _isEnabled;
        set => SetProperty(ref _isEnabled, value);
    }

    public bool PowerSave
    {
        get => _powerSave;
        set => SetProperty(ref _powerSave, value);
    }

    public bool State
    {
        get => _state;
        set => SetProperty(ref _state, value);
    }

    public bool Available
    {
        get => _available;
        set => SetProperty(ref _available, value);
    }
}
