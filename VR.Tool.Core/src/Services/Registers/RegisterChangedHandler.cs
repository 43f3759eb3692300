/*
 * Turns registry change callbacks into a .NET event that carries only the changed key, not its new
 * value; key removals raise nothing.
 */
using System;

namespace VR.Tool.Core.Services.Registers;

using  SelmeVik;

public class RegisterChangedHandler : IRegisterChangedSubscriber
{
    public event EventHandler<RegisterValueChangedEventArgs> RegisterValueChanged = default!;
    public void ValueChanged(string key, string value)
    {
        RegisterValueChanged?.Invoke(this, new RegisterValueChangedEventArgs(key));
    }

    public void KeyRemoved(string key)
    {
        return;
    }
}
