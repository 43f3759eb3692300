/*
 * Markup extension derived from the library's TranslateExtension. In design mode only, its static
 * constructor installs a translation provider built from two resx sources. These are the resources
 * for the configured headset type, Elletor or Dorranix, and the headset-independent Resources.
 * Outside design mode the static constructor changes nothing.
 */
using Selvelix.WPF.Utils.Helpers;
using Selvelix.WPF.Utils.Localization;

using VR.Tool.Device.Enums;
using VR.Tool.WpfApp.Factories;

namespace VR.Tool.WpfApp.Localization;

public class TranslateExtension : Selvelix.WPF.Utils.Localization.TranslateExtension
{
    static TranslateExtension()
    {
        InitializeLocalizationProviderForDesignModeUsage();
    }

    public TranslateExtension()
    {
        DesignerHelper.ThrowIfNotInDesigner();
    }

    public TranslateExtension(string key)
        : base(key)
    {
    }

    private static void InitializeLocalizationProviderForDesignModeUsage()
    {
        if (DesignerHelper.IsInDesignMode())
        {
            var applicationSettings = ApplicationSettingsFactory.Create();

            // Any other headset type throws NotSupportedException, which leaves the static
            // constructor as a TypeInitializationException.
            var resourceType = applicationSettings.HeadsetType switch
            {
                HeadsetType.Elletor => typeof(ResourcesElletor),
                HeadsetType.Dorranix => typeof(ResourcesDorranix),
                _ => throw new NotSupportedException(),
            };

            // The headset-dependent provider is passed to DoubleResourceTranslationProvider first,
            // ahead of the shared one.
            var headsetDependentResource = new ResxTranslationProvider(resourceType);
            var headsetIndependentResource = new ResxTranslationProvider(typeof(Resources));
            var doubleTranslationProviders = new DoubleResourceTranslationProvider(headsetDependentResource, headsetIndependentResource);

            TranslationManager.Instance.TranslationProvider = doubleTranslationProviders;
        }
    }
}
