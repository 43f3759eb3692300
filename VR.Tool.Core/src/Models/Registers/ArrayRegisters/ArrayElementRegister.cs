/*
 * Exposes one element of an array register as a register of its own. Reads index into the parent's
 * current array, and writes replace the whole parent array with an edited copy. Every parent
 * change is forwarded as this element's ValueChanged and property change, even when a different
 * index changed.
 */
using Selvelix.Common.Bindable;

namespace VR.Tool.Core.Models.Registers.ArrayRegisters;

public class ArrayElementRegister<TRegister, TValue> : BindableBase, IRegister<TValue>
    where TRegister : IRegister<TValue>
{
    private readonly ArrayRegister<TRegister, TValue> _arrayRegister;

    private readonly int _index;

    public event EventHandler ValueChanged;

    public virtual TValue Value {
        get {
            return _arrayRegister.Value[_index];
        }
        set {
            // Cloning hands the parent setter a fresh array rather than editing the array it
            // already holds in place.
            var array = (TValue[])_arrayRegister.Value.Clone();
            array[_index] = value;
            _arrayRegister.Value = array;
            OnPropertyChanged();
        }
    }

    public TValue DefaultValue => _arrayRegister.DefaultValue[_index];

    public void ResetToDefault()
    {
        Value = DefaultValue;
    }

    public ArrayElementRegister(ArrayRegister<TRegister, TValue> arrayRegister, int index)
    {
        _arrayRegister = arrayRegister;
        _index = index;
        // Subscribing here keeps this element's notifications in step with any write to the
        // parent, including writes made through sibling elements.
        _arrayRegister.ValueChanged += ArrayRegisterValueChanged;
    }

    private void ArrayRegisterValueChanged(object sender, EventArgs e)
    {
        ValueChanged?.Invoke(this, e);
        OnPropertyChanged(nameof(Value));
    }
}
