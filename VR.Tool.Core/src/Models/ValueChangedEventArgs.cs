/*
 * Event arguments carrying only the value after a change.
 */
namespace VR.Tool.Core.Models;

public class ValueChangedEventArgs<TValue> : EventArgs
{
    public ValueChangedEventArgs(TValue newValue)
    {
        NewValue = newValue;
    }

    public TValue NewValue { get; }
}
