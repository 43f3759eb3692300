/*
 * Adds Minimum and Maximum to a register; the constraint limits T to value types such as int or
 * double.
 */
using System;

namespace VR.Tool.Core.Models.Registers;

public interface INumericRegister<T> : IRegister<T>
    where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
{
    T Minimum { get; }
    T Maximum { get; }
}
