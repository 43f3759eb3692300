using System;
using System.Linq;
using System.Text;
using Selvelix.Common;

namespace VR.Tool.Core.Services.Registers;

/// <summary>
/// Converts between "[\"a\",\"b\"]" text and a string array.
/// </summary>
public class RegistryClrTypeArrayStringConverter
{
    public RegistryClrTypeArrayStringConverter(string registryType)
    {
        RegistryType = registryType;
        ClrType = typeof(string[]);
    }

    public string RegistryType { get; }

    public Type ClrType { get; }

    public string[] GetClrValue(string registryValue)
    {
        registryValue = registryValue[1..^1];

        if (registryValue.Length == 0)
        {
            return Array.Empty<string>();
        }

        // Splits on every comma, so elements that contain commas are split apart.
        var stringValues = registryValue.Split(',');

        var clrValue = new string[stringValues.Length];

        for (var i = 0; i < stringValues.Length; i++)
        {
            clrValue[i] = stringValues[i].Unquote();
        }

        return clrValue;

    }

    public string GetRegistryValue(string[] array)
    {
        var stringBuilder = new StringBuilder();
        
        stringBuilder.Append('[');
        // Quotes are added without escaping, so a value containing a quote does not round-trip.
        stringBuilder.AppendJoin(',', array.Select(s => "\""+s+"\""));
        stringBuilder.Append(']');

        return stringBuilder.ToString();
    }
}
