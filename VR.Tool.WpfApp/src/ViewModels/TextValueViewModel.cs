/*
 * Pairs a display text with a typed value that raises change notification when it is set; ToString
 * returns the base class text, or an empty string.
 */
using Selvelix.Common.Bindable;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.ViewModels;

public class TextValueViewModel<TValue> : TextValueViewModelBase
{
    private TValue _value;

    public TextValueViewModel(string text, TValue value)
        : base(text)
    {
        _value = value;
    }

    public TValue Value
    {
        get => _value;
        set => SetProperty(ref _value, value);
    }
    
    public override string ToString() => base.ToString();
}
