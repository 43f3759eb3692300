/*
 * Converts between a bracketed, comma-separated list of integers such as "[1,3]" and an array of a
 * given enum type, element by element. Reading strips the outer brackets and maps each integer
 * with Enum.ToObject; writing emits each element's underlying numeric value.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Selvelix.Common;

namespace VR.Tool.Core.Services.Registers;

public class RegistryClrTypeArrayEnumConverter
{
    public RegistryClrTypeArrayEnumConverter(string registryType)
    {
        RegistryType = registryType;
        // RegisterCommunicationService matches enum arrays by element type, not by this value.
        ClrType = typeof(Enum[]);
    }

    public string RegistryType { get; }

    public Type ClrType { get; }

    public Array GetClrValue<TEnumArray>(string registryValue)
    {
        // The element type comes from the requested array type, e.g. Color[] gives Color.
        var enumType = typeof(TEnumArray).GetElementType();
        Guard.IsNotNull(enumType);
        
        // Drops the first and last characters, which hold the brackets.
        registryValue = registryValue[1..^1];

        // An empty list "[]" gives no elements.
        var stringValues = registryValue.Length == 0 ? Array.Empty<string>() : registryValue.Split(',');

        var clrValue = Array.CreateInstance(enumType, stringValues.Length);

        for (var i = 0; i < stringValues.Length; i++)
        {
            var enumValue = StringToEnum(stringValues[i], enumType);
            clrValue.SetValue(enumValue, i);
        }

        return clrValue;

    }

    public string GetRegistryValue<TEnumArray>(Array array)
    {
        var stringBuilder = new StringBuilder();
        
        stringBuilder.Append('[');
        stringBuilder.AppendJoin(',', array.Cast<Enum>().Select(v => EnumToString(v)));
        stringBuilder.Append(']');

        return stringBuilder.ToString();
    }
    
    private static string EnumToString(Enum @enum)
    {

        // Converting to the underlying type first makes the text numeric, so a member with value 3
        // becomes "3" rather than its name.
        var stringValue = Convert.ToString(
            Convert.ChangeType(@enum, Enum.GetUnderlyingType(@enum.GetType())),
            CultureInfo.InvariantCulture);

        Guard.IsNotNullInContext(stringValue);

        return stringValue;
    }

    private static object StringToEnum(string registryValue, Type enumType)
    {
        // Parsed as an int in invariant culture; Enum.ToObject also accepts values with no named
        // member.
        var intValue = int.Parse(registryValue, CultureInfo.InvariantCulture);

        return Enum.ToObject(enumType, intValue);
        
    }
}
