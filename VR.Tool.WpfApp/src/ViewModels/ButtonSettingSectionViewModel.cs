/*
 * Edits one hardware button's settings: an action choice plus two string registers, one for a
 * keyboard shortcut and one for an executable path. SelectFileCommand opens a file dialog and
 * writes the chosen path into the path register. SetShortcutCommand shows a waiting popup,
 * captures a shortcut from the keys service on a background thread, closes the popup, and stores
 * the result if it is not empty. Both registers are written directly, so each change goes to
 * whatever the register is bound to.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Dorranix.Enums;
using VR.Tool.Common.Providers;

namespace VR.Tool.WpfApp.ViewModels
{
    public class ButtonSettingSectionViewModel : ViewModelBase
    {
        private readonly IKeysService _keysService;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ITranslationProvider _translationProvider;

        /// <summary>
        /// Leaves every dependency, register and command null, so the commands and the methods
        /// behind them work only on instances made with the other constructor.
        /// </summary>
        public ButtonSettingSectionViewModel()
        {
            _keysService = null;
            _popupWindowProvider = null;
            _translationProvider = null;
            ButtonAction = null;
            ButtonShortcut = null;
            ButtonExePath = null;
            SetShortcutCommand = null;
            SelectFileCommand = null;
        }

        public ButtonSettingSectionViewModel(LocalizedEnumViewModel<ButtonActionType> buttonAction,
            IRegister<string> buttonShortcut,
            IRegister<string> buttonExePath,
            IKeysService keysService,
            IPopupWindowProvider popupWindowProvider,
            ITranslationProvider translationProvider)
        {
            _keysService = keysService;
            _popupWindowProvider = popupWindowProvider;
            _translationProvider = translationProvider;

            ButtonAction = buttonAction;
            ButtonShortcut = buttonShortcut;
            ButtonExePath = buttonExePath;

            // The async lambda lets the command hand control back to the UI thread while the
            // capture runs. The can-execute delegate always returns true.
            SetShortcutCommand = new RelayCommand(async param => { await SetShortcutAsync(); }, () => true);
            SelectFileCommand = new RelayCommand(_ => SelectFile());
        }

        public LocalizedEnumViewModel<ButtonActionType> ButtonAction { get; }

        public IRegister<string> ButtonShortcut { get; }

        public IRegister<string> ButtonExePath { get; }

        public ICommand SetShortcutCommand { get; }

        public ICommand SelectFileCommand { get; }

        private void SelectFile()
        {
            // Allows a single selection and starts in the location given by the current path
            // value. Cancelling leaves the register unchanged.
            var dialog = new OpenFileDialog();
            dialog.InitialDirectory = ButtonExePath.Value;
            dialog.Multiselect = false;
            // Two filter entries: .exe and .bat files first, then all files.
            dialog.Filter = String.Format("Executables (*.exe, *.bat)|*.exe;*.bat|All files (*.*)|*.*");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ButtonExePath.Value = dialog.FileName;
            }
        }

        private async Task SetShortcutAsync()
        {
            _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("ButtonSettings_Shortcut_PopupCaption"));
            // GetShortcut runs on the thread pool so the UI thread stays free while the waiting
            // popup is shown. The popup closes only after the call returns.
            var result = await Task.Run(() => { return _keysService.GetShortcut(5000); });

            await _popupWindowProvider.CloseWaitingAsync();

            // An empty string means nothing was captured, and the stored shortcut is kept.
            string capturedShortcut = result.ToString();
            if (capturedShortcut != string.Empty)
            {
                ButtonShortcut.Value = capturedShortcut;
            }
        }

    }
}
