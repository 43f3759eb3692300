/*
 * Two-way mapping between upscaling quality types and display text. It holds four entries
 * translated once at first use, looks text up by exact match, and rejects unknown values or texts
 * with InvalidOperationException.
 */
using Selvelix.WPF.Utils.Localization;

using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.Helpers;

public static class UpscalingQualityTypeTextHelper
{
    private static readonly IReadOnlyDictionary<UpscalingQualityType, string> _qualityTextPairs = new Dictionary<UpscalingQualityType, string>
    {
        { UpscalingQualityType.UltraQuality, TranslationManager.Instance.Translate("UpscalingQualityType_UltraQuality") },
        { UpscalingQualityType.Quality, TranslationManager.Instance.Translate("UpscalingSettings_Quality") },
        { UpscalingQualityType.Balanced, TranslationManager.Instance.Translate("UpscalingQualityType_Balanced") },
        { UpscalingQualityType.Performance, TranslationManager.Instance.Translate("UpscalingQualityType_Performance") },
    };

    public static string GetText(UpscalingQualityType type)
    {
        if (!_qualityTextPairs.ContainsKey(type))
        {
            throw new InvalidOperationException($"Unknown upscaling quality type: {type}");
        }

        return _qualityTextPairs[type];
    }

    public static UpscalingQualityType GetType(string text)
    {
        if (!_qualityTextPairs.Any(keyValuePair => keyValuePair.Value == text))
        {
            throw new InvalidOperationException($"Unknown upscaling quality type string: {text}.");
        }

        // Single throws if two qualities translate to the same text.
        return _qualityTextPairs.Single(keyValuePair => keyValuePair.Value == text).Key;
    }
}
