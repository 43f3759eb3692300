/*
 * Turns a headset's DeviceType into the subtitle text shown under its name, looked up in the
 * current language through the shared TranslationManager. Convert passes WPF's UnsetValue through,
 * rejects anything that is not a DeviceType, then picks a result per model in one switch.
 * ConvertBack always throws, so the converter fits one-way bindings only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VR.Tool.Common.Attributes;
using VR.Tool.Core.Enums;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters.Dorranix
{
    /// <summary>
    /// Gives the translated subtitle for Dorranix headsets. XTAL models throw, while Unknown,
    /// XTALN_33D and the models without a subtitle text return an empty string, so no subtitle is shown.
    /// </summary>
    public class DeviceTypeToSubtitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning UnsetValue unchanged makes the binding use its FallbackValue, if any,
            // instead of a subtitle.
            if (value == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }

            // Null also fails this test, so a null source throws here rather than showing an empty
            // subtitle.
            if (value is DeviceType == false)
            {
                throw new InvalidOperationException($"{nameof(value)} must be of type {typeof(DeviceType)}");
            }

            DeviceType deviceType = (DeviceType)value;

            // Each VR1 model maps to a resource key of the form ConnectedHeadset_HeadsetSubtitle_
            // plus the model suffix, so adding a model needs both a new arm and a key of that
            // form; a value not named in any arm, such as an integer cast outside the enum, hits
            // the default arm and throws.
            string subtitle = deviceType switch
            {
                DeviceType.Unknown or DeviceType.DorranixOne or DeviceType.DorranixExpress or DeviceType.DorranixExpressPro
                    or DeviceType.DorranixExpressProWifi or DeviceType.DorranixHero or DeviceType.DorranixStrata
                    or DeviceType.DorranixExpressCastellan or DeviceType.DorranixStrataPlus or DeviceType.DorranixStrataPlusCastellan => string.Empty,
                DeviceType.Xtal3Mr => throw new InvalidOperationException($"{nameof(DeviceTypeToSubtitleConverter)} is defined only for dorranix headsets"),
                DeviceType.Xtal3Vr => throw new InvalidOperationException($"{nameof(DeviceTypeToSubtitleConverter)} is defined only for dorranix headsets"),
                DeviceType.Xtal8k or DeviceType.Xtal5k => throw new InvalidOperationException($"{nameof(DeviceTypeToSubtitleConverter)} is defined only for dorranix headsets"),
                DeviceType.XtalN => throw new InvalidOperationException($"{nameof(DeviceTypeToSubtitleConverter)} is defined only for dorranix headsets"),
                DeviceType.XtalN33D => string.Empty,
                DeviceType.DorranixVR1Classic => TranslationManager.Instance.Translate("ConnectedHeadset_HeadsetSubtitle_VR1Classic"),
                DeviceType.DorranixVR1Striker => TranslationManager.Instance.Translate("ConnectedHeadset_HeadsetSubtitle_VR1Striker"),
                DeviceType.DorranixVR1Visionary => TranslationManager.Instance.Translate("ConnectedHeadset_HeadsetSubtitle_VR1Visionary"),
                DeviceType.DorranixVR1Titan => TranslationManager.Instance.Translate("ConnectedHeadset_HeadsetSubtitle_VR1Titan"),
                DeviceType.DorranixVR1Specter => TranslationManager.Instance.Translate("ConnectedHeadset_HeadsetSubtitle_VR1Specter"),
                DeviceType.DorranixVR1Ultimate => TranslationManager.Instance.Translate("ConnectedHeadset_HeadsetSubtitle_VR1Ultimate"),
                DeviceType.DorranixVR1Translucent => TranslationManager.Instance.Translate("ConnectedHeadset_HeadsetSubtitle_VR1Translucent"),
                DeviceType.DorranixVR1Military => TranslationManager.Instance.Translate("ConnectedHeadset_HeadsetSubtitle_VR1Military"),
                _ => throw new InvalidOperationException($"Unknown device type: {deviceType}."),
            };

            // The lookup runs on every call, so the text follows whatever language
            // TranslationManager holds when the binding updates.
            return subtitle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException($"{typeof(DeviceTypeToSubtitleConverter)} can be used in one way only");
        }
    }
}
