using System;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace VR.Tool.Core.Services.Registers;

/// <summary>
/// Converts between "[\"a\",\"b\"]" JSON text and a string array.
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
        // Read as a JSON array, so elements keep their commas, quotes and backslashes.
        return JsonSerializer.Deserialize<string[]>(registryValue)!;
    }

    public string GetRegistryValue(string[] array)
    {
        var stringBuilder = new StringBuilder();
        
        stringBuilder.Append('[');
        // Each element is written as an escaped JSON string.
        stringBuilder.AppendJoin(',', array.Select(s => JsonSerializer.Serialize(s)));
        stringBuilder.Append(']');

        return stringBuilder.ToString();
    }
}
