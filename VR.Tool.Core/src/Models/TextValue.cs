/*
 * Pairs a display text with a value of any type. Both are mutable, and ToString returns the text,
 * or an empty string when it is null.
 */
namespace VR.Tool.Core.Models;

public class TextValue<TValue>
{
    private string _text;
    private TValue _value;

    public TextValue(string text, TValue value)
    {
        _text = text;
        _value = value;
    }

    public string Text 
    { 
        get => _text ; 
        set => _text = value;
    }
    
    public TValue Value
    {
        get => _value;
        set => _value = value;
    }

    public override string? ToString() => Text ?? string.Empty ;
}
