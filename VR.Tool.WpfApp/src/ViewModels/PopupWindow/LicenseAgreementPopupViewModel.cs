/*
 * Popup state for a license agreement: an optional caption, whether the user has agreed to the
 * terms, and an optional decline button type, alongside the base confirm and cancel commands.
 */
using VR.Tool.Common.Enums;

namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class LicenseAgreementPopupViewModel : InteractivePopupViewModelBase
    {
        private string? _caption;
        private bool _agreedToLicenseTerms;
        private PopupButtonType? _declineButtonType;

        public string? Caption
        {
            get => _caption;
            set => SetProperty(ref _caption, value);
        }

        public bool AgreedToLicenseTerms
        {
            get => _agreedToLicenseTerms;
            set => SetProperty(ref _agreedToLicenseTerms, value);
        }

        public PopupButtonType? DeclineButtonType
        {
            get => _declineButtonType;
            set => SetProperty(ref _declineButtonType, value);
        }
    }
}
