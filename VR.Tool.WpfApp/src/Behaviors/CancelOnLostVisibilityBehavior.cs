/*
 * When a bound TextBox becomes hidden, this reloads its text from the binding source and clears
 * the HasChanges flag, so unsaved edits are dropped.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Xaml.Behaviors;

namespace VR.Tool.WpfApp.Behaviors;

public class CancelOnLostVisibilityBehavior : Behavior<TextBox>
{
    private BindingExpression _binding;

    public CancelOnLostVisibilityBehavior()
    {
        _binding = null!;
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        // Only a binding present on Text at attach time is used. Without one, nothing is
        // subscribed, and OnDetaching skips unsubscribing for the same reason.
        _binding = AssociatedObject.GetBindingExpression(TextBox.TextProperty);
        if (_binding == null) return;

        AssociatedObject.IsVisibleChanged += AssociatedObject_IsVisibleChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        if (_binding == null) return;

        AssociatedObject.IsVisibleChanged -= AssociatedObject_IsVisibleChanged;
    }

    private void AssociatedObject_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Only the change to invisible matters; showing the box again leaves its text alone.
        if (!(bool)e.NewValue)
        {
            _binding!.UpdateTarget();
            ValidationAttachments.SetHasChanges(AssociatedObject, false);
        }
    }
}
