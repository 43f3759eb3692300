/*
 * Holds the read-only, read-write and read-write backup text of an NVM dump, with a status flag
 * for each. RwEqualsRwBck is computed, so both RW setters also announce it.
 */
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class NvmDumpViewModel : ViewModelBase
{
    private string? _roText;
    private string? _rwText;
    private string? _rwBckText;
    private bool _isRoOk;
    private bool _isRwOk;
    private bool _isRwBckOk;

    public string? RoText
    {
        get => _roText;
        set => SetProperty(ref _roText, value);
    }

    public string? RwText
    {
        get => _rwText;
        set => SetProperty(ref _rwText, value, nameof(RwText), [nameof(RwEqualsRwBck)]);
    }

    public string? RwBckText
    {
        get => _rwBckText;
        set => SetProperty(ref _rwBckText, value, nameof(RwBckText), [nameof(RwEqualsRwBck)]);
    }

    public bool IsRoOk
    {
        get => _isRoOk;
        set => SetProperty(ref _isRoOk, value);
    }

    public bool IsRwOk
    {
        get => _isRwOk;
        set => SetProperty(ref _isRwOk, value);
    }

    public bool IsRwBckOk
    {
        get => _isRwBckOk;
        set => SetProperty(ref _isRwBckOk, value);
    }

    /// <summary>
    /// Uses ordinal string equality, so two null texts count as equal.
    /// </summary>
    public bool RwEqualsRwBck => RwText == RwBckText;
}
