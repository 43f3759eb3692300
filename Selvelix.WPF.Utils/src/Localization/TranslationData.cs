/*
 * Exposes one key's translation as Value and raises PropertyChanged for it whenever
 * TranslationManager reports a language change, through a weak event listener so the manager does
 * not keep it alive.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace Selvelix.WPF.Utils.Localization;

/// <summary>
/// The translated text of one key, which tells its binding when the language changes.
/// </summary>
public class TranslationData : IWeakEventListener, INotifyPropertyChanged
{
    private readonly string? _key;

    public TranslationData(string? key)
    {
        _key = key;
        LanguageChangedEventManager.AddListener(TranslationManager.Instance, this);
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Read anew on each get, so the change notification alone refreshes bindings; a null key gives
    /// an empty string.
    /// </summary>
    public string Value => _key is null ? string.Empty : TranslationManager.Instance.Translate(_key);

    public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
    {
        if (managerType != typeof(LanguageChangedEventManager))
        {
            return false;
        }

        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
        return true;
    }
}
