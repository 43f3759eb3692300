/*
 * Code-behind for a reusable button settings section whose heading text comes from the bindable
 * SectionLabel dependency property.
 */
using System.Windows;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Buttons;

public partial class ButtonSettingsSectionUserControl : UserControl
{
    public static readonly DependencyProperty SectionLabelProperty =
        DependencyProperty.Register("SectionLabel", typeof(string), typeof(ButtonSettingsSectionUserControl));

    /// <summary>
    /// The wrapper only reads and writes SectionLabelProperty, so values set by bindings, styles
    /// and code all end up in one place.
    /// </summary>
    public string SectionLabel
    {
        get => (string)GetValue(SectionLabelProperty);
        set => SetValue(SectionLabelProperty, value);
    }

    public ButtonSettingsSectionUserControl()
    {
        InitializeComponent();
    }
}
