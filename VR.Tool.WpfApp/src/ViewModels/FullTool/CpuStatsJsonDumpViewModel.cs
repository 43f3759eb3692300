/*
 * Holds one text value, Content, whose assignments go through the base class's SetProperty.
 */
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class CpuStatsJsonDumpViewModel : ViewModelBase
{
    private string _content;

    public string Content
    {
        get => _content;
        set => SetProperty(ref _content, value);
    }
}
