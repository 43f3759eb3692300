/*
 * Popup state for text entry. Each new input value is checked by an optional FluentValidation
 * validator before it is stored.
 */
using FluentValidation;
using VR.Tool.Common.Enums;

namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class InputPopupViewModel : InteractivePopupViewModelBase
    {
        private string _inputText = string.Empty;
        private PopupButtonType? _declineButtonType;
        private bool _hasUnconfirmedChanges;

        public PopupButtonType? DeclineButtonType
        {
            get => _declineButtonType;
            set => SetProperty(ref _declineButtonType, value);
        }

        public string InputText
        {
            get => _inputText;
            set
            {
                // Runs before storing. An invalid value throws ValidationException and the
                // previous text stays; with no validator, any value is accepted.
                Validator?.ValidateAndThrow(value);

                SetProperty(ref _inputText, value);
            }
        }

        public bool HasUnconfirmedChanges
        {
            get => _hasUnconfirmedChanges;
            set => SetProperty(ref _hasUnconfirmedChanges, value);
        }

        /// <summary>
        /// Replacing the validator does not recheck the current text.
        /// </summary>
        public IValidator<string>? Validator { get; set; }
    }
}
