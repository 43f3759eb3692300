/*
 * Holds one display-quality test step for binding: its step type, its display name, the brush
 * painted for it and an allowed flag. The shorter constructor supplies a transparent brush, and
 * StepText puts a dash in front of the name for list display.
 */
using System.Windows.Media;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class DisplayQualityTestStepViewModel : ViewModelBase
{
    public DisplayQualityTestStepViewModel(DisplayQualityTestStepType step, string stepName, Brush brush, bool isAllowed = true)
    {
        Step = step;
        StepName = stepName;
        IsAllowed = isAllowed;
        Brush = brush;
    }

    public DisplayQualityTestStepViewModel(DisplayQualityTestStepType step, string stepName, bool isAllowed = true)
        : this(step, stepName, Brushes.Transparent, isAllowed)
    {
    }

    public DisplayQualityTestStepType Step { get; set; }
    public string StepName { get; set; } = default!;
    public string StepText => "- " + StepName;
    public Brush Brush { get; set; }
    public bool IsAllowed { get; set; }
}
