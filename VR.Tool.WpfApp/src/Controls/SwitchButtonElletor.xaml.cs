/*
 * A CheckBox subclass that adds two string dependency properties, holding captions for its enabled
 * and disabled states. Toggling and IsChecked come from CheckBox, and this class only stores the
 * text for its style to show.
 */
using System.Windows;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Controls;

public class SwitchButtonElletor : CheckBox
{
    /// <summary>
    /// Registered with no metadata, so both captions default to null until set.
    /// </summary>
    public static readonly DependencyProperty EnabledOptionCaptionProperty;
    public static readonly DependencyProperty DisabledOptionCaptionProperty;
    
    static SwitchButtonElletor()
    {
        EnabledOptionCaptionProperty = DependencyProperty.Register(
            nameof(EnabledOptionCaption), typeof(string), typeof(SwitchButtonElletor));
        DisabledOptionCaptionProperty = DependencyProperty.Register(
            nameof(DisabledOptionCaption), typeof(string), typeof(SwitchButtonElletor));
        // Points default style lookup at this type, so a style keyed to SwitchButtonElletor
        // replaces CheckBox's look.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SwitchButtonElletor), new FrameworkPropertyMetadata(typeof(SwitchButtonElletor)));
    }

    public string EnabledOptionCaption
    {
        get
        {
            return (string)GetValue(EnabledOptionCaptionProperty);
        }
        set
        {
            SetValue(EnabledOptionCaptionProperty, value);
        }
    }

    public string DisabledOptionCaption
    {
        get
        {
            return (string)GetValue(DisabledOptionCaptionProperty);
        }
        set
        {
            SetValue(DisabledOptionCaptionProperty, value);
        }
    }
}
