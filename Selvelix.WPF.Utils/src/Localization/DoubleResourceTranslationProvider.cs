/*
 * Combines two translation providers so that a key found in the specific provider wins and any
 * other key falls back to the common provider. The specific provider is always asked first. The
 * list of languages comes only from the common provider.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Selvelix.WPF.Utils.Localization;

public class DoubleResourceTranslationProvider : ITranslationProvider
{
    private readonly ITranslationProvider _specificTranslationProvider;
    private readonly ITranslationProvider _commonTranslationProvider;

    public DoubleResourceTranslationProvider(ITranslationProvider specificProvider,
        ITranslationProvider commonProvider)
    {
        _specificTranslationProvider = specificProvider;
        _commonTranslationProvider = commonProvider;
    }

    public IEnumerable<CultureInfo> Languages => _commonTranslationProvider.Languages;

    public string? FindTranslation(string key, params object[] args)
    {
        return _specificTranslationProvider.FindTranslation(key, args) ?? _commonTranslationProvider.FindTranslation(key, args);
    }

    public string GetTranslation(string key, params object[] args)
    {
        // A key that is missing from both providers ends up with whatever the common provider's
        // GetTranslation does for an unknown key.
        return _specificTranslationProvider.FindTranslation(key, args) ?? _commonTranslationProvider.GetTranslation(key, args);
    }
}
