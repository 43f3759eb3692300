/*
 * Gives the localized display name for each of the five tracking system types, each read through
 * TranslationManager under its own TrackingType key.
 */
using Selvelix.WPF.Utils.Localization;

using VR.Tool.Installer.Enums;

namespace VR.Tool.WpfApp.Helpers;

public static class TrackingSystemTypeToStringHelper
{
    public static string GetTranslation(TrackingSystemType type)
    {
        // Any other value, including an undefined integer cast to the enum, throws
        // InvalidOperationException naming it.
        return type switch
        {
            TrackingSystemType.Vicon => TranslationManager.Instance.Translate("TrackingType_Vicon"),
            TrackingSystemType.Polhemus => TranslationManager.Instance.Translate("TrackingType_Polhemus"),
            TrackingSystemType.Art => TranslationManager.Instance.Translate("TrackingType_Art"),
            TrackingSystemType.Optitrack => TranslationManager.Instance.Translate("TrackingType_Optitrack"),
            TrackingSystemType.SteamVR => TranslationManager.Instance.Translate("TrackingType_SteamVr"),
            _ => throw new InvalidOperationException($"Unknown Tracking system type: {type}."),
        };
    }
}
