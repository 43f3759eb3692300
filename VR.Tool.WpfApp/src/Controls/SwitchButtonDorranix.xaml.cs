/*
 * A CheckBox subclass that adds two string dependency properties, one caption for each side of the
 * switch. The checked state and toggling come entirely from CheckBox; the captions only hold text
 * for the control's style to bind, and the class does nothing else with them.
 */
using System.Windows;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Controls;

public class SwitchButtonDorranix : CheckBox
{
    public static readonly DependencyProperty LeftOptionCaptionProperty;
    public static readonly DependencyProperty RightOptionCaptionProperty;
    
    static SwitchButtonDorranix()
    {
        LeftOptionCaptionProperty = DependencyProperty.Register(
            nameof(LeftOptionCaption), typeof(string), typeof(SwitchButtonDorranix));
        RightOptionCaptionProperty = DependencyProperty.Register(
            nameof(RightOptionCaption), typeof(string), typeof(SwitchButtonDorranix));
        // Without this override the control would take CheckBox's default style, so a style keyed
        // to this type is what gives it its look.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SwitchButtonDorranix), new FrameworkPropertyMetadata(typeof(SwitchButtonDorranix)));
    }

    public string LeftOptionCaption
    {
        get
        {
            return (string)GetValue(LeftOptionCaptionProperty);
        }
        set
        {
            SetValue(LeftOptionCaptionProperty, value);
        }
    }

    public string RightOptionCaption
    {
        get
        {
            return (string)GetValue(RightOptionCaptionProperty);
        }
        set
        {
            SetValue(RightOptionCaptionProperty, value);
        }
    }
}
