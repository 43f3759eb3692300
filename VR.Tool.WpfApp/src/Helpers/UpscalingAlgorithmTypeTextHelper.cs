/*
 * Translates upscaling algorithm types to display text and back. It uses one dictionary, filled
 * with a translation per type when the class is first used, so the texts follow the language
 * active then.
 */
using Selvelix.WPF.Utils.Localization;

using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.Helpers;

public static class UpscalingAlgorithmTypeTextHelper
{
    private static readonly IReadOnlyDictionary<UpscalingAlgorithmType, string> _typeTextPairs = new Dictionary<UpscalingAlgorithmType, string>
    {
        { UpscalingAlgorithmType.Disabled, TranslationManager.Instance.Translate("UpscalingAlgorithmType_Disabled") },
        { UpscalingAlgorithmType.AMDFidelityFXSuperResolution10, TranslationManager.Instance.Translate("UpscalingAlgorithmType_AMDFidelityFXSuperResolution10") },
        { UpscalingAlgorithmType.NVIDIAImageScalingSDKv103, TranslationManager.Instance.Translate("UpscalingAlgorithmType_NVIDIAImageScalingSDKv103") },
        { UpscalingAlgorithmType.NVIDIAImageScalingSDKv103SharpenOnly, TranslationManager.Instance.Translate("UpscalingAlgorithmType_NVIDIAImageScalingSDKv103SharpenOnly") },
    };

    public static string GetText(UpscalingAlgorithmType type)
    {
        // Types outside the four entries throw.
        if (!_typeTextPairs.ContainsKey(type))
        {
            throw new InvalidOperationException($"Unknown upscaling algorithm type: {type}");
        }

        return _typeTextPairs[type];
    }

    /// <summary>
    /// Looks up the type by exact, case-sensitive equality with the stored texts. Text that matches
    /// no entry throws, and Single also throws if two types share the same translation.
    /// </summary>
    public static UpscalingAlgorithmType GetType(string text)
    {
        if (!_typeTextPairs.Any(keyValuePair => keyValuePair.Value == text))
        {
            throw new InvalidOperationException($"Unknown upscaling algorithm type string: {text}.");
        }

        return _typeTextPairs.Single(keyValuePair => keyValuePair.Value == text).Key;
    }
}
