/*
 * Popup state for a confirm-or-decline choice. It adds an optional decline button type and caption
 * to the base text and the confirm and cancel commands.
 */
using VR.Tool.Common.Enums;

namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class DecisionPopupViewModel : InteractivePopupViewModelBase
    {
        private PopupButtonType? _declineButtonType;
        private string? _caption;

        public PopupButtonType? DeclineButtonType
        {
            get => _declineButtonType;
            set => SetProperty(ref _declineButtonType, value);
        }

        public string? Caption
        {
            get => _caption;
            set => SetProperty(ref _caption, value);
        }
    }
}
