/*
 * Gives selection popups an optional decline button kind on top of the interactive popup base;
 * null is allowed, and assignments go through the inherited SetProperty.
 */
using VR.Tool.Common.Enums;

namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public abstract class SelectionPopupViewModelBase : InteractivePopupViewModelBase
    {
        private PopupButtonType? _declineButtonType;
        public PopupButtonType? DeclineButtonType
        {
            get => _declineButtonType;
            set => SetProperty(ref _declineButtonType, value);
        }
    }
}
