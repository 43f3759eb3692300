/*
 * Restricts an array element register to the values of its enum. Writes outside the enum's value
 * list throw NotSupportedException, and an element that holds such a value at construction is
 * reset to its default.
 */
using Selvelix.Common.Enums;

namespace VR.Tool.Core.Models.Registers.ArrayRegisters;

public class ArrayEnumRegister<TEnum> : ArrayElementRegister<IEnumRegister<TEnum>, TEnum>, IEnumRegister<TEnum>, IRegister<TEnum>
    where TEnum : struct, Enum
{
    public TEnum[] Values { get; }

    public override TEnum Value {
        get { return base.Value; }
        set {
            if (!Values.Contains(value))
                throw new NotSupportedException("Value is not from supported list of Values.");

            base.Value = value;
        }
    }

    public ArrayEnumRegister(ArrayRegister<IEnumRegister<TEnum>, TEnum> arrayRegister, int index) : base(arrayRegister, index)
    {
        Values = EnumHelper.GetValues<TEnum>();
        if (!Values.Contains(Value))
            ResetToDefault();
    }
}
