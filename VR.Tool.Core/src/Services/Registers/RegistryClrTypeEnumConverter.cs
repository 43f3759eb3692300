/*
 * Converts an integer registry string to and from an enum. Reading parses the text as an int in
 * invariant culture and maps it with Enum.ToObject. Writing converts the member to its underlying
 * numeric type first, so a value of 2 becomes "2" rather than its name.
 */
using System;
using System.Globalization;
using Selvelix.Common;

namespace VR.Tool.Core.Services.Registers;

public class RegistryClrTypeEnumConverter
{
    public RegistryClrTypeEnumConverter(string registryType)
    {
        RegistryType = registryType;
        ClrType = typeof(Enum);
    }

    public string RegistryType { get; }

    public Type ClrType { get; }

    public TEnum GetClrValue<TEnum>(string registryValue)
    {
        var intValue = int.Parse(registryValue, CultureInfo.InvariantCulture);

        return (TEnum)Enum.ToObject(typeof(TEnum), intValue);

    }

    public string GetRegistryValue<TEnum>(TEnum clrValue) 
        where TEnum : Enum
    {
        var stringValue = Convert.ToString(
            Convert.ChangeType(clrValue, Enum.GetUnderlyingType(clrValue.GetType())),
            CultureInfo.InvariantCulture);

        Guard.IsNotNullInContext(stringValue);

        return stringValue;
    }
}
