/*
 * Shared state for interactive popups: message text, confirm and cancel commands, and the confirm
 * button type. All of them are settable, so the code that opens a popup supplies the behavior of
 * its buttons.
 */
using Selvelix.Common;
using Selvelix.WPF.Utils.ViewModels;
using System.Windows.Input;
using VR.Tool.Common.Enums;

namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class InteractivePopupViewModelBase : ViewModelBase
    {
        private string _text;
        private ICommand _confirmDialogCommand;
        private ICommand _cancelDialogCommand;
        private PopupButtonType? _confirmButtonType;

        public ICommand ConfirmDialogCommand
        {
            get => _confirmDialogCommand;
            set => SetProperty(ref _confirmDialogCommand, value);
        }

        public ICommand CancelDialogCommand
        {
            get => _cancelDialogCommand;
            set => SetProperty(ref _cancelDialogCommand, value);
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <summary>
        /// Nullable, so a popup can leave the confirm button type unset.
        /// </summary>
        public PopupButtonType? ConfirmButtonType
        {
            get => _confirmButtonType;
            set => SetProperty(ref _confirmButtonType, value);
        }
    }
}
