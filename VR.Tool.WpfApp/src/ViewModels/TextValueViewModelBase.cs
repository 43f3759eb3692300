/*
 * Holds a display text that can be null and raises change notification when it is set, and makes
 * ToString return that text or an empty string when it is null.
 */
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.ViewModels;

public abstract class TextValueViewModelBase : ViewModelBase, ISearchable
{
    private string? _text;

    public TextValueViewModelBase(string? text)
    {
        _text = text;
    }

    public string? Text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    public override string ToString()
    {
        return Text ?? string.Empty;
    }
}
