/*
 * A templated two-option control whose state and labels live in dependency properties for its
 * template to bind: a bool Value, a command, captions for the enable and disable options, and a
 * radio-button group name. The constructor gives every instance its own group name and marks the
 * control as not searchable.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.Controls;

public class EnableDisableControl : Control
{
    /// <summary>
    /// Value defaults to false and binds two-way by default, so a plain binding in markup writes
    /// the chosen option back to its source without Mode=TwoWay.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(bool),
        typeof(EnableDisableControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyProperty ExecuteActionCommandProperty =
        DependencyProperty.Register("ExecuteActionCommand", typeof(ICommand), typeof(EnableDisableControl));

    public static readonly DependencyProperty EnableOptionCaptionProperty =
        DependencyProperty.Register("EnableOptionCaption", typeof(string), typeof(EnableDisableControl));

    public static readonly DependencyProperty DisableOptionCaptionProperty =
        DependencyProperty.Register("DisableOptionCaption", typeof(string), typeof(EnableDisableControl));

    public static readonly DependencyProperty RadioButtonGroupProperty =
        DependencyProperty.Register("RadioButtonGroup", typeof(string), typeof(EnableDisableControl));

    public EnableDisableControl()
    {
        // A fresh GUID per instance keeps two of these controls from sharing a group name unless
        // one is assigned explicitly.
        RadioButtonGroup = Guid.NewGuid().ToString();

        SetValue(SearchService.IsNotSearchableProperty, true);
    }

    public bool Value
    {
        get => (bool)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public ICommand ExecuteActionCommand
    {
        get => (ICommand)GetValue(ExecuteActionCommandProperty);
        set => SetValue(ExecuteActionCommandProperty, value);
    }

    public string EnableOptionCaption
    {
        get => (string)GetValue(EnableOptionCaptionProperty);
        set => SetValue(EnableOptionCaptionProperty, value);
    }

    public string DisableOptionCaption
    {
        get => (string)GetValue(DisableOptionCaptionProperty);
        set => SetValue(DisableOptionCaptionProperty, value);
    }

    public string RadioButtonGroup
    {
        get => (string)GetValue(RadioButtonGroupProperty);
        set => SetValue(RadioButtonGroupProperty, value);
    }
}
