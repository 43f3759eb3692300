/*
 * Delivers TranslationManager.LanguageChanged to listeners through the WPF weak event mechanism,
 * so subscribers are held weakly and can be collected without unsubscribing. The static
 * AddListener and RemoveListener route through a single manager instance registered for this type.
 * WPF calls StartListening when a source gains its first listener and StopListening when it loses
 * its last. Each raised event is then forwarded through DeliverEvent.
 */
using System;
using System.Windows;

namespace Selvelix.WPF.Utils.Localization;

// Recommended weak event pattern
// http://msdn.microsoft.com/en-US/library/aa970850.aspx
public class LanguageChangedEventManager : WeakEventManager
{
    private static LanguageChangedEventManager CurrentManager
    {
        get
        {
            var managerType = typeof(LanguageChangedEventManager);

            var manager = (LanguageChangedEventManager?)GetCurrentManager(managerType);

            // at first use, create and register a new manager
            if (manager == null)
            {
                manager = new LanguageChangedEventManager();
                SetCurrentManager(managerType, manager);
            }

            return manager;
        }
    }

    public static void AddListener(TranslationManager source, IWeakEventListener listener)
    {
        CurrentManager.ProtectedAddListener(source, listener);
    }

    public static void RemoveListener(TranslationManager source, IWeakEventListener listener)
    {
        CurrentManager.ProtectedRemoveListener(source, listener);
    }

    protected override void StartListening(object? source)
    {
        // The cast would throw for any source other than a TranslationManager, but AddListener
        // accepts only that type.
        var typedSource = (TranslationManager)source!;
        typedSource.LanguageChanged += OnLanguageChanged;
    }


    protected override void StopListening(object? source)
    {
        var typedSource = (TranslationManager)source!;
        typedSource.LanguageChanged -= OnLanguageChanged;
    }

    private void OnLanguageChanged(object? sender, EventArgs e)
    {
        DeliverEvent(sender, e);
    }
}
