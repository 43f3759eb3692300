using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace VR.Tool.WpfApp.Behaviors;

/// <summary>
/// Sets the HasChanges flag while the text differs from what the bound source would display.
/// </summary>
public class TextBoxHasChangesBehavior : Behavior<TextBox>
{
    private BindingExpression? _binding;
    private PropertyInfo? _boundProperty;

    public TextBoxHasChangesBehavior()
    {
        _binding = null!;
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        // Get the binding expression
        _binding = AssociatedObject.GetBindingExpression(TextBox.TextProperty);
        if (_binding == null) return;

        AssociatedObject.TextChanged += AssociatedObject_TextChanged;
        AssociatedObject.PreviewLostKeyboardFocus += AssociatedObject_PreviewLostKeyboardFocus;

        ValidationAttachments.SetHasChanges(AssociatedObject, false);
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        if (_binding == null) return;

        AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
        AssociatedObject.PreviewLostKeyboardFocus -= AssociatedObject_PreviewLostKeyboardFocus;
    }

    private void AssociatedObject_TextChanged(object? sender, TextChangedEventArgs e)
    {
        // With no usable binding there is no source value to compare against, so the text is
        // treated as unchanged.
        if ((_binding!.Status == BindingStatus.Unattached) ||
            (_binding.Status == BindingStatus.PathError) ||
            (_binding.Status == BindingStatus.Detached) ||
            (_binding.Status == BindingStatus.Inactive))
        {
            ValidationAttachments.SetHasChanges(AssociatedObject, false);
            return;
        }

        // Check if the binding has an error before accessing the source value
        if (_binding.Status == BindingStatus.UpdateSourceError)
        {
            _binding.ValidateWithoutUpdate();
        }

        // Retrieve the source value and apply the converter if needed
        var sourceValue = GetSourceValue();
        var converter = _binding.ParentBinding.Converter;
        if (converter != null)
        {
            // Converts the source value the same way the binding does so the comparison is against
            // displayed text; the target type is passed as null.
            sourceValue = converter.Convert(sourceValue, null, _binding.ParentBinding.ConverterParameter,
                _binding.ParentBinding.ConverterCulture);
        }

        // Format the value according to the StringFormat property if set
        var formattedSourceValue = _binding.ParentBinding.StringFormat != null
            ? string.Format(_binding.ParentBinding.StringFormat, sourceValue ?? string.Empty)
            : sourceValue?.ToString();

        // Plain string comparison; an equal value written in another format still counts as
        // changed.
        ValidationAttachments.SetHasChanges(AssociatedObject, AssociatedObject.Text != formattedSourceValue);
    }

    private object? GetSourceValue()
    {
        // Property lookup is cached for the resolved source and redone when its type or path changes.
        if (_boundProperty == null ||
            _boundProperty.ReflectedType != _binding!.ResolvedSource?.GetType() ||
            _boundProperty.Name != _binding.ResolvedSourcePropertyName)
        {
            ResolveBoundProperty();
        }

        return _boundProperty?.GetValue(_binding!.ResolvedSource);
    }

    private void ResolveBoundProperty()
    {
        // Reflection on the resolved source; a missing property leaves the source value null.
        _boundProperty = _binding!.ResolvedSource.GetType().GetProperty(_binding.ResolvedSourcePropertyName!);
    }

    private void AssociatedObject_PreviewLostKeyboardFocus(object? sender, KeyboardFocusChangedEventArgs e)
    {
        // Update the source (e.g. view model) when focus is lost
        _binding!.UpdateSource();

        // if data validation is used, the source update may fail
        // in this case don't reset the changes indicator, an the
        // user has a chance to correct the input, instead of loosing
        // it with a new view model value
        if (!_binding.HasError)
        {
            ValidationAttachments.SetHasChanges(AssociatedObject, false);
        }
    }
}
