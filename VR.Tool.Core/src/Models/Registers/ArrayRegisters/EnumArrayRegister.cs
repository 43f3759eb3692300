/*
 * Array register of enum values whose elements are ArrayEnumRegister views. Writing the whole
 * array checks its length and each element against that element's allowed values before storing.
 */
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers.ArrayRegisters;

public class EnumArrayRegister<TEnum> : ArrayRegister<IEnumRegister<TEnum>, TEnum>, IEnumArrayRegister<TEnum>, IArrayRegister<IEnumRegister<TEnum>, TEnum>, IRegister<TEnum[]>
    where TEnum : struct, Enum
{
    public override TEnum[] Value {
        get { return base.Value; }
        set {
            if (value.Length != Length)
                throw new NotSupportedException("Value length does not match the length of the array.");

            // All elements are checked before base.Value is set, so a rejected write leaves the
            // stored array unchanged.
            for (int i = 0; i < Length; i++) {
                if (!this[i].Values.Contains(value[i]))
                    throw new NotSupportedException("Value is not from supported list of Values.");
            }

            base.Value = value;
        }
    }

    public EnumArrayRegister(string key, IRegisterCommunicationService registerCommunicationService)
        : base(key, registerCommunicationService)
    {
    }

    protected override IEnumRegister<TEnum> CreateRegister(int index)
    {
        return new ArrayEnumRegister<TEnum>(this, index);
    }
}
