/*
 * Defines the attached HasChanges flag, which defaults to false. The TextBox behaviors set it to
 * true when the text differs from the bound source and reset it after a commit or cancel.
 */
using System.Windows;

namespace VR.Tool.WpfApp.Behaviors;

public static class ValidationAttachments
{
    public static readonly DependencyProperty HasChangesProperty =
        DependencyProperty.RegisterAttached(
            "HasChanges",
            typeof(bool),
            typeof(ValidationAttachments),
            new FrameworkPropertyMetadata(false));

    public static bool GetHasChanges(UIElement target) =>
        (bool)target.GetValue(HasChangesProperty);

    public static void SetHasChanges(UIElement target, bool value) =>
        target.SetValue(HasChangesProperty, value);
}
