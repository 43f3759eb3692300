/*
 * Base for registers whose value is an array, keeping one child register per element, built by the
 * subclass's CreateRegister. Writes must keep the current length, or they throw
 * NotSupportedException.
 */
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers.ArrayRegisters;

public abstract class ArrayRegister<TRegister, TValue> : RegisterBase<TValue[]>, IArrayRegister<TRegister, TValue>
    where TRegister : IRegister<TValue>
{
    private readonly TRegister[] _registers;

    public override TValue[] Value {
        get { return base.Value; }
        set {
            if (value.Length != Length)
                throw new NotSupportedException("Value length does not match the length of the array.");

            base.Value = value;
        }
    }

    public int Length => Value.Length;

    public TRegister this[int index] => _registers[index];

    protected abstract TRegister CreateRegister(int index);

    public ArrayRegister(string key, IRegisterCommunicationService registerCommunicationService)
        : base(key, registerCommunicationService)
    {
        // Length reads the current Value, so the base register must already hold an array here.
        // CreateRegister runs before any subclass constructor body.
        _registers = new TRegister[Length];
        for (int i = 0; i < Length; i++)
            _registers[i] = CreateRegister(i);
    }
}
