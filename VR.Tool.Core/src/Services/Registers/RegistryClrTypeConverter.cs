/*
 * Pairs a registry type name with a CLR type and two conversion delegates, one from registry text
 * and one back. RegisterCommunicationService matches on RegistryType and ClrType, then calls
 * GetClrValue or GetRegistryValue.
 */
using System;

namespace VR.Tool.Core.Services.Registers;

public class RegistryClrTypeConverter<TClrType>
{
    private Func<string, TClrType> _registryToClr;
    private Func<TClrType, string> _clrToRegistry;

    public RegistryClrTypeConverter(
        string registryType, 
        Func<string, TClrType> registryToClr, 
        Func<TClrType, string> clrToRegistry)
    {
        RegistryType = registryType;
        ClrType = typeof(TClrType);
        
        _registryToClr = registryToClr;
        _clrToRegistry = clrToRegistry;
    }

    public string RegistryType { get; }

    public Type ClrType { get; }

    public TClrType GetClrValue(string registryValue)
    {
        return _registryToClr.Invoke(registryValue);
    }

    public string GetRegistryValue(TClrType clrValue)
    {
        return _clrToRegistry.Invoke(clrValue);
    }
}
