using System;
using System.Windows.Data;
using System.Windows.Markup;
using Selvelix.WPF.Utils.Helpers;

namespace Selvelix.WPF.Utils.Localization;

/// <summary>
///     Markup extension for retrieving localized values from <see cref="TranslationManager" />
/// </summary>
public class TranslateExtension : MarkupExtension
{
    private string? _key;

    public TranslateExtension()
    {
        // The parameterless form is allowed only in the designer; elsewhere the key must be given.
        DesignerHelper.ThrowIfNotInDesigner();

        _key = default;
    }

    public TranslateExtension(string key)
    {
        _key = key;
    }

    /// <summary>
    /// The key to looki for in the loacalized resource files.
    /// </summary>
    [ConstructorArgument("key")]
    public string? Key
    {
        get => _key;
        set => _key = value;
    }

    /// <inheritdoc />
    public override object? ProvideValue(IServiceProvider serviceProvider)
    {
        // Binds to TranslationData.Value one way, so the text can update when the language
        // changes.
        var binding = new Binding("Value")
        {
            Source = new TranslationData(_key),
            Mode = BindingMode.OneWay,
        };
        return binding.ProvideValue(serviceProvider);
    }
}
