/*
 * Reads and writes typed configuration values and relays registry change notifications. Values
 * travel as strings through the config manager, and each read or write looks up the key's registry
 * Type property. It then picks a converter by that type and the requested CLR type. Minimum and
 * maximum fall back to enum or numeric type limits when the key defines none. Registry change
 * callbacks are filtered to value paths and queued in a BufferBlock, then raised as
 * RegisterValueChanged by a background task started in the constructor; TerminateAsync
 * unsubscribes and stops that task.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using SelmeVik;
using SelmeVik.Config;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.Common.Enums;
using Selvelix.Common.Limits;

namespace VR.Tool.Core.Services.Registers;

using Tool.Device.Interfaces;

public class RegisterCommunicationService : IRegisterCommunicationService
{
    /// <summary>
    /// Raised from the background task, not from the registry callback or the caller's thread, one
    /// key at a time in arrival order.
    /// </summary>
    public event EventHandler<RegisterValueChangedEventArgs>?RegisterValueChanged;
    
    private readonly IRegistry _registers;
    private readonly RegisterChangedHandler _registerChangedHandler;
    private readonly IConfigManager _config;
    private readonly ILogger<RegisterCommunicationService> _logger;
    
    /// <summary>
    /// Drains the queue for the service's lifetime; TerminateAsync awaits it.
    /// </summary>
    private readonly Task _invokeRegisterValueChangedEventsTask = default!;
    /// <summary>
    /// Queue between the registry callback and event subscribers, so the callback only posts and
    /// returns.
    /// </summary>
    private readonly BufferBlock<string> _registerValueChangedKeys = new();
    private readonly CancellationTokenSource _cancellationTokenSource = new();
    
    
    /// <summary>
    /// Captures the path between the prefix and the value suffix:
    /// "/configMaster/audio/volume/$value" yields "/audio/volume"; keys of any other shape are
    /// dropped.
    /// </summary>
    private static readonly Regex RegisterKeyRegex
        = new Regex("^/configMaster(.*)/\\$value$", RegexOptions.Compiled);
    
    /// <summary>
    /// Converters are tried in a fixed order; "number" and "array" each have two, told apart by the
    /// requested CLR type.
    /// </summary>
    private readonly RegistryClrTypeConverter<bool> _boolBooleanConverter;
    
    private readonly RegistryClrTypeConverter<double> _numberDoubleConverter;
    private readonly RegistryClrTypeConverter<int> _numberIntConverter;
    
    private readonly RegistryClrTypeConverter<int> _integerIntConverter;
    private readonly RegistryClrTypeEnumConverter _integerEnumConverter;
    
    private readonly RegistryClrTypeConverter<string> _stringStringConverter;
    private readonly RegistryClrTypeArrayEnumConverter _arrayEnumConverter;
    private readonly RegistryClrTypeArrayStringConverter _arrayStringConverter;
    
    /// <summary>
    /// Item1 is the subscription id passed back to UnsubscribeRegisterChanged.
    /// </summary>
    private Tuple<ulong, string> _registerChangedSubsrciptionKeyValuePair;

    /// <summary>
    /// Fallback bounds by CLR type, used when a key defines no Minimum or Maximum.
    /// </summary>
    private static readonly IReadOnlyDictionary<Type, NumericLimit> NumericLimits = NumericLimit.ByClrType;
    
    public RegisterCommunicationService(
        ILogger<RegisterCommunicationService> logger,
        Tool.Device.Interfaces.IServiceBridgeInterfacesProvider elletorInterfacesProvider)
    {
        _logger = logger;
        
        _registers = elletorInterfacesProvider.GetRegistry();
        _config = elletorInterfacesProvider.GetConfigManager();


        _registerChangedHandler = new RegisterChangedHandler();
        // The handler is wired before subscribing, and keys posted before the task below starts
        // wait in the queue.
        _registerChangedHandler.RegisterValueChanged += RegisterChangedHandler_RegisterValueChanged;
        _registerChangedSubsrciptionKeyValuePair = 
            _registers.SubscribeRegisterChanged(
                RegistrySource.Elletor, 
                string.Empty, 
                _registerChangedHandler, 
                true);
        
        
        
        // The loop uses only the queue and the token, so it may start before the converters are
        // assigned.
        _invokeRegisterValueChangedEventsTask = Task.Run(
            async () =>
            {
                await InvokeRegisterValueChangedEventsAsync(_registerValueChangedKeys, _cancellationTokenSource.Token);
            });
        
        _boolBooleanConverter = new RegistryClrTypeConverter<bool>(
            "boolean",
            b => (bool)Convert.ChangeType(b, typeof(bool), CultureInfo.InvariantCulture),
            b => b ? "true" : "false");

        _numberDoubleConverter = new RegistryClrTypeConverter<double>(
            "number",
            b => (double)Convert.ChangeType(b, typeof(double), CultureInfo.InvariantCulture),
            b => b.ToString(CultureInfo.InvariantCulture));
        _numberIntConverter = new RegistryClrTypeConverter<int>(
            "number",
            b => (int)Convert.ChangeType(b, typeof(int), CultureInfo.InvariantCulture),
            b => b.ToString(CultureInfo.InvariantCulture));

        _integerIntConverter = new RegistryClrTypeConverter<int>(
            "integer",
            b => (int)Convert.ChangeType(b, typeof(int), CultureInfo.InvariantCulture),
            b => b.ToString(CultureInfo.InvariantCulture));
        
        _integerEnumConverter = new RegistryClrTypeEnumConverter("integer");

        _stringStringConverter = new RegistryClrTypeConverter<string>(
            "string",
            b => b,
            b => b);
        _arrayEnumConverter = new RegistryClrTypeArrayEnumConverter("array");
        _arrayStringConverter = new RegistryClrTypeArrayStringConverter("array");
    }

    public async Task TerminateAsync()
    {
        // Unsubscribes before cancelling, so no new keys are queued. The loop then ends by
        // throwing; that cancellation is logged at debug level, while other exceptions propagate.
        _registerChangedHandler.RegisterValueChanged -= RegisterChangedHandler_RegisterValueChanged;
        _registers.UnsubscribeRegisterChanged(_registerChangedSubsrciptionKeyValuePair.Item1);
        _cancellationTokenSource.Cancel();
        
        try
        {
            await _invokeRegisterValueChangedEventsTask;
        }
        catch (Exception e) when (
            e is OperationCanceledException or TaskCanceledException)
        {
            _logger.LogDebug(e, "Invoke register value changed events task cancelled");
        }
    }

    public T GetValue<T>(string key)
    {
        // Raw string from the config master, converted according to the key's registry Type.
        var stringValue = _config.Get(key);
        return ConvertFromString<T>(key, stringValue);
    }

    /// <summary>
    /// Converts the value back to the key's registry type, the reverse of GetValue, and writes it to
    /// the config master.
    /// </summary>
    public void SetValue<T>(string key, T value)
    {
        _config.Set(key, ConvertToString(key, value));
    }

    public T GetDefaultValue<T>(string key)
    {
        // Same conversion as GetValue, applied to the key's Default property.
        var stringValue = _config.GetProperty(key, ConfigProperty.Default);
        return ConvertFromString<T>(key, stringValue);
    }

    public T GetMinimum<T>(string key)
    {
        try
        {
            return GetProperty<T>(key, ConfigProperty.Minimum);
        }
        catch (ValueNotDefinedException)
        {
            var clrType = typeof(T);

            if (clrType.IsEnum) return EnumHelper.GetMinimum<T>();
            
            return (T)NumericLimits[clrType].Minimum!;
        }

    }

    public T GetMaximum<T>(string key)
    {
        try
        {
            return GetProperty<T>(key, ConfigProperty.Maximum);
            
        }
        catch (ValueNotDefinedException)
        {
            var clrType = typeof(T);

            if (clrType.IsEnum) return EnumHelper.GetMaximum<T>();
            
            return (T)NumericLimits[clrType].Maximum!;
        }

    }

    private T ConvertFromString<T>(string key, string stringValue)
    {
        // Every conversion reads the key's Type property first, and the first check matching both
        // it and T wins. Example: Type "number" with T int uses _numberIntConverter, while
        // "number" with T float matches nothing and throws NotSupportedException.
        var registryType = _config.GetProperty(key, ConfigProperty.Type);
        
        if (_boolBooleanConverter.RegistryType == registryType
            && _boolBooleanConverter.ClrType == typeof(T))
        {
            // The cast goes through object because a concrete bool cannot be cast straight to a
            // type parameter.
            return (T) (object) _boolBooleanConverter.GetClrValue(stringValue);
        }
        
        if (_numberDoubleConverter.RegistryType == registryType
            && _numberDoubleConverter.ClrType == typeof(T))
        {
            return (T) (object) _numberDoubleConverter.GetClrValue(stringValue);
        }
        
        if (_numberIntConverter.RegistryType == registryType
            && _numberIntConverter.ClrType == typeof(T))
        {
            return (T) (object) _numberIntConverter.GetClrValue(stringValue);
        }

        if (_integerIntConverter.RegistryType == registryType
            && _integerIntConverter.ClrType == typeof(T))
        {
            return (T) (object) _integerIntConverter.GetClrValue(stringValue);
        }
        
        // Any enum T is read from an "integer" key; plain int was already matched by the check
        // before.
        if (_integerEnumConverter.RegistryType == registryType
            && typeof(T).IsEnum)
        {
            return _integerEnumConverter
                .GetClrValue<T>(stringValue);
        }
        
        if (_stringStringConverter.RegistryType == registryType
            && _stringStringConverter.ClrType == typeof(T))
        {
            return (T) (object) _stringStringConverter.GetClrValue(stringValue);
        }
        
        if (_arrayStringConverter.RegistryType == registryType
            && typeof(T) == _arrayStringConverter.ClrType)
        {
            return (T) (object) _arrayStringConverter.GetClrValue(stringValue);
        }
        
        // Only one-dimensional, zero-based arrays whose element type is an enum reach the
        // array-enum converter.
        if (_arrayEnumConverter.RegistryType == registryType
            && typeof(T).IsSZArray
            && typeof(T).GetElementType()!.IsEnum)
        {
            return (T) (object) _arrayEnumConverter.GetClrValue<T>(stringValue);
        }
        
        throw new NotSupportedException(
            $"Not supported converter for registry type {registryType} and CLR type {typeof(T)}!");
    }

    /// <summary>
    /// The reverse of ConvertFromString, picking the converter by the same checks in the same order.
    /// </summary>
    private string ConvertToString<T>(string key, T value)
    {
        var registryType = _config.GetProperty(key, ConfigProperty.Type);
        // Boxed once so each branch can cast to its concrete type once the checks have confirmed
        // T.
        object clrValue = value!;

        if (_boolBooleanConverter.RegistryType == registryType
            && _boolBooleanConverter.ClrType == typeof(T))
        {
            return _boolBooleanConverter.GetRegistryValue((bool)clrValue);
        }

        if (_numberDoubleConverter.RegistryType == registryType
            && _numberDoubleConverter.ClrType == typeof(T))
        {
            return _numberDoubleConverter.GetRegistryValue((double)clrValue);
        }

        if (_numberIntConverter.RegistryType == registryType
            && _numberIntConverter.ClrType == typeof(T))
        {
            return _numberIntConverter.GetRegistryValue((int)clrValue);
        }

        if (_integerIntConverter.RegistryType == registryType
            && _integerIntConverter.ClrType == typeof(T))
        {
            return _integerIntConverter.GetRegistryValue((int)clrValue);
        }

        if (_integerEnumConverter.RegistryType == registryType
            && typeof(T).IsEnum)
        {
            // The enum is written as its underlying numeric value.
            return _integerEnumConverter.GetRegistryValue((Enum)clrValue);
        }

        if (_stringStringConverter.RegistryType == registryType
            && _stringStringConverter.ClrType == typeof(T))
        {
            return _stringStringConverter.GetRegistryValue((string)clrValue);
        }

        if (_arrayStringConverter.RegistryType == registryType
            && typeof(T) == _arrayStringConverter.ClrType)
        {
            return _arrayStringConverter.GetRegistryValue((string[])clrValue);
        }

        if (_arrayEnumConverter.RegistryType == registryType
            && typeof(T).IsSZArray
            && typeof(T).GetElementType()!.IsEnum)
        {
            return _arrayEnumConverter.GetRegistryValue<T>((Array)clrValue);
        }

        throw new NotSupportedException(
            $"Not supported converter for registry type {registryType} and CLR type {typeof(T)}!");
    }

    private void RegisterChangedHandler_RegisterValueChanged(object? sender, RegisterValueChangedEventArgs e)
    {
        // Runs on the registry's callback; keys not shaped like a config value path return without
        // being queued.
        var regex =  RegisterKeyRegex.Match(e.Key);

        if (!regex.Success)
        {
            return;
        }
        
        var registryValuePath = regex.Groups[1].Value;
        
        // Post only enqueues, so the registry callback never waits on event subscribers.
        _registerValueChangedKeys.Post(registryValuePath);
    }

    private T GetProperty<T>(string key, ConfigProperty configPropertyType)
    {
        var stringValue = _config.GetProperty(key, configPropertyType);

        // Null or empty means the property is undefined; GetMinimum and GetMaximum catch this
        // exception and use type limits.
        if (string.IsNullOrEmpty(stringValue))
        {
            throw new ValueNotDefinedException($"{configPropertyType} of {key} is not defined.");
        }

        return ConvertFromString<T>(key, stringValue);
        
    }
    
    private async Task InvokeRegisterValueChangedEventsAsync(
        BufferBlock<string> registerValueChangedKeys,
        CancellationToken cancellationToken)
    {

        // Waits until a key is queued; once the token is cancelled the wait throws, and the loop
        // ends through TerminateAsync's catch.
        while (await registerValueChangedKeys
                   .OutputAvailableAsync(cancellationToken))
        {
            var key = await registerValueChangedKeys.ReceiveAsync(cancellationToken);
            
            RegisterValueChanged?.Invoke(
                this,
                new RegisterValueChangedEventArgs(key));
        }

    }
}
