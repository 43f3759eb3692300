using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;
using Selvelix.WPF.Utils.Commands;

namespace VR.Tool.WpfApp.Behaviors;

/// <summary>
/// Enter commits the text to the source and moves on; Escape first clears a selection, then reverts
/// to the source value.
/// </summary>
public class TextBoxInputBehavior : Behavior<TextBox>
{
    private readonly ICommand _apply;
    private readonly ICommand _escape;
    private BindingExpression _binding;

    public TextBoxInputBehavior()
    {
        _apply = new RelayCommand(_ => Apply());
        _escape = new RelayCommand(Escape);
        _binding = null!;
    }

    // work around TextBox losing binding on Escape
    protected override void OnAttached()
    {
        base.OnAttached();

        _binding = AssociatedObject.GetBindingExpression(TextBox.TextProperty);
        if (_binding == null) return;

        // Attach command to the associated object
        AssociatedObject.InputBindings.Add(new KeyBinding(_apply, Key.Enter, default));
        // Key bindings are only added when the Text binding exists, since Apply and Cancel use it
        // unconditionally.
        AssociatedObject.InputBindings.Add(new KeyBinding(_escape, Key.Escape, default));
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        // Clean up
        AssociatedObject.InputBindings.Clear();
    }

    private void Apply()
    {
        // Apply the input value to the associated property
        _binding.UpdateSource();

        // if data validation is used, the source update may fail
        // in this case don't reset the changes indicator, and don't
        // move the focus, the user has a chance to correct the input.
        if (!_binding.HasError)
        {
            ValidationAttachments.SetHasChanges(AssociatedObject, false);
            AssociatedObject.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }

    private void Escape(object param)
    {
        // The TextBox already updates the selection by itself when you press the escape key.
        // So Cancel() only needs to get executed when there is no selection.
        if (AssociatedObject.SelectionLength != 0)
        {
            AssociatedObject.Select(AssociatedObject.CaretIndex + AssociatedObject.SelectionLength, 0);
            return;
        }

        Cancel();
    }

    private void Cancel()
    {
        var caretIndex = AssociatedObject.CaretIndex;
        // Remembers whether the caret was at the end, so it stays at the end even when the
        // restored text has a different length.
        var preserveEnd = AssociatedObject.Text.Length == caretIndex;

        _binding.UpdateTarget();

        // int.MaxValue lets the text box clamp the caret to the end of the restored text.
        AssociatedObject.CaretIndex = preserveEnd ? int.MaxValue : caretIndex;

        ValidationAttachments.SetHasChanges(AssociatedObject, false);
    }
}
