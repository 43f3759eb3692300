/*
 * Concrete array register for any element type, whose per-element registers are plain
 * ArrayElementRegister views indexing back into this array.
 */
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers.ArrayRegisters;

public class ArrayRegister<TValue> : ArrayRegister<IRegister<TValue>, TValue>, IArrayRegister<TValue>
{
    public ArrayRegister(string key, IRegisterCommunicationService registerCommunicationService)
        : base(key, registerCommunicationService)
    {
    }

    protected override IRegister<TValue> CreateRegister(int index)
    {
        return new ArrayElementRegister<IRegister<TValue>, TValue>(this, index);
    }
}
