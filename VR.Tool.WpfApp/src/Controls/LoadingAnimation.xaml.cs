/*
 * Code-behind for a XAML user control. The constructor loads the markup, and two brush dependency
 * properties, SpinnerColor and EmptySpinnerColor, carry colours for that markup to bind. Neither
 * has a default in its metadata, so both stay null until set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VR.Tool.WpfApp.Controls;

public partial class LoadingAnimation : UserControl
{
    public static readonly DependencyProperty SpinnerColorProperty = DependencyProperty.Register(
        "SpinnerColor", typeof(Brush), typeof(LoadingAnimation));

    public static readonly DependencyProperty EmptySpinnerColorProperty = DependencyProperty.Register(
        "EmptySpinnerColor", typeof(Brush), typeof(LoadingAnimation));

    public LoadingAnimation()
    {
        InitializeComponent();
    }

    public Brush SpinnerColor
    {
        get => (Brush)GetValue(SpinnerColorProperty);
        set => SetValue(SpinnerColorProperty, value);
    }

    public Brush EmptySpinnerColor
    {
        get => (Brush)GetValue(EmptySpinnerColorProperty);
        set => SetValue(EmptySpinnerColorProperty, value);
    }
}
