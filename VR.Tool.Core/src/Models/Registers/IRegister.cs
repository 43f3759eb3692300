/*
 * Core register contract: a typed value with a default, a reset to it, and a change event.
 */
using System;

namespace VR.Tool.Core.Models.Registers;

public interface IRegister<T>
{
    /// <summary>
    /// The plain EventHandler carries no value, so listeners must reread Value.
    /// </summary>
    event EventHandler ValueChanged;
    T Value { get; set; }
    T DefaultValue { get; }

    void ResetToDefault();
}
