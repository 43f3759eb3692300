/*
 * Builds each kind of register from a string key; some methods return concrete types such as
 * BoolRegister or StringRegister and others return interfaces, so callers get different members
 * depending on the kind they ask for.
 */
using FluentValidation;
using System;
using VR.Tool.Core.Models.Registers.ArrayRegisters;

namespace VR.Tool.Core.Models.Registers;

public interface IRegisterFactory
{
    BoolRegister CreateBool(string key);
    EnumRegister<TEnum> CreateEnum<TEnum>(string key, bool discrete = false) where TEnum : struct, Enum;
    FlagsRegister<T> CreateFlags<T>(string key) where T : struct, Enum;
    StringRegister CreateString(string key);
    /// <summary>
    /// Overload that takes a FluentValidation validator for the string values.
    /// </summary>
    StringRegister CreateString(string key, IValidator<string> validator);
    NullableStringRegister CreateNullableString(string key);
    IIntegerRegister CreateInteger(string key);
    IDoubleRegister CreateDouble(string key, int decimalPlaces);
    IDoubleRegister CreateDouble(string key);
    /// <summary>
    /// Enum arrays get their own method so each element is an IEnumRegister rather than a plain
    /// IRegister of the enum.
    /// </summary>
    IEnumArrayRegister<TEnum> CreateEnumArray<TEnum>(string key) where TEnum : struct, Enum;
    /// <summary>
    /// Elements of the returned array register are plain registers of TValue.
    /// </summary>
    IArrayRegister<TValue> CreateArray<TValue>(string key);
}
