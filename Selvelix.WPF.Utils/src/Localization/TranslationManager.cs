using System;

namespace Selvelix.WPF.Utils.Localization;

/// <summary>
/// The one place the application's texts are translated through; the provider is handed in at start.
/// </summary>
public class TranslationManager
{
    private ITranslationProvider? _translationProvider;

    public static TranslationManager Instance { get; } = new();

    public event EventHandler? LanguageChanged;

    /// <summary>
    /// Setting a provider raises <see cref="LanguageChanged" />, so bound texts are read again.
    /// </summary>
    public ITranslationProvider? TranslationProvider
    {
        get => _translationProvider;
        set
        {
            _translationProvider = value;
            LanguageChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Without a provider the key itself is returned.
    /// </summary>
    public string Translate(string key, params object[] args)
    {
        return _translationProvider?.GetTranslation(key, args) ?? key;
    }
}
