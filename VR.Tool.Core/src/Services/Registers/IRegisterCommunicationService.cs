/*
 * Reads and writes register values by string key, with generic getters for the value, default,
 * minimum and maximum, a typed change event and an async shutdown.
 */
using System;
using System.Threading.Tasks;

namespace VR.Tool.Core.Services.Registers;

public interface IRegisterCommunicationService
{
    /// <summary>
    /// Unlike IRegister.ValueChanged, this event carries RegisterValueChangedEventArgs rather than
    /// plain EventArgs.
    /// </summary>
    event EventHandler<RegisterValueChangedEventArgs> RegisterValueChanged;
    Task TerminateAsync();
    T GetMinimum<T>(string key);
    T GetMaximum<T>(string key);
    T GetValue<T>(string key);
    T GetDefaultValue<T>(string key);
    void SetValue<T>(string key, T value);
}
