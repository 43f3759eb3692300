/*
 * Popup state for information, warning and error messages. When no caption is set, it supplies a
 * translated default caption from the popup type, and it picks an icon path from the type.
 */
using Selvelix.WPF.Utils.Localization;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class InformationPopupViewModel : InteractivePopupViewModelBase
    {
        private readonly IDictionary<InformationPopupType, string> _predefinedCaptions;
        /// <summary>
        /// Warning and Error share the same icon image.
        /// </summary>
        private readonly IDictionary<InformationPopupType, string> _predefinedIcons = new Dictionary<InformationPopupType, string>
        {
            { InformationPopupType.Warning, "/Images/WarningIcon.png" },
            { InformationPopupType.Error, "/Images/WarningIcon.png" },
        };

        private string? _caption;
        private InformationPopupType _informationPopupType;

        public InformationPopupViewModel()
        {
            // Captions are translated once at construction, so a later language change does not
            // update them.
            _predefinedCaptions = new Dictionary<InformationPopupType, string>
            {
                { InformationPopupType.Warning, TranslationManager.Instance.Translate("Popup_Warning") },
                { InformationPopupType.Error, TranslationManager.Instance.Translate("Popup_Error") },
            };
        }

        public InformationPopupType InformationPopupType
        {
            get => _informationPopupType;
            set => SetProperty(ref _informationPopupType, value);
        }
        
        public string Caption
        {
            // An explicit non-empty caption wins. Otherwise the Information type throws, because
            // it has no default, and other types look up the translated caption. For example,
            // Error with no caption gives the translation of Popup_Error. A type missing from the
            // dictionary throws KeyNotFoundException.
            get => string.IsNullOrEmpty(_caption) ? InformationPopupType == InformationPopupType.Information ? throw new InvalidOperationException("It is needed to set Caption for Information popup type.") : _predefinedCaptions[this.InformationPopupType] : _caption;
            set => SetProperty(ref _caption, value);
        }

        /// <summary>
        /// Information and any unlisted type have no icon.
        /// </summary>
        public string? IconPath => InformationPopupType switch
        {
            InformationPopupType.Warning or InformationPopupType.Error => _predefinedIcons[InformationPopupType],
            InformationPopupType.Information => null,
            _ => null
        };
    }
}
