/*
 * Builds the four button sections of the hardware button settings from one IHwButton. The button's
 * action, shortcut and path arrays are read in parallel, so each section gets the entries at the
 * same index in all three arrays. The action entry is wrapped in a localized enum view model from
 * the factory. Every section shares the same keys service, popup provider and translation
 * provider, and writes straight into its own array entries, so UI edits land in the hardware
 * button's registers.
 */
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers.ArrayRegisters;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Dorranix.Enums;
using VR.Tool.Core.Dorranix.Models.Registers;
using VR.Tool.Common.Providers;
using Selvelix.WPF.Utils.ViewModels;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ViewModels
{
    public class ButtonSettingsDorranixViewModel : ViewModelBase
    {
        private readonly IEnumArrayRegister<ButtonActionType> _buttonsAction;
        private readonly IArrayRegister<string> _keyboardShortcuts;
        private readonly IArrayRegister<string> _executePaths;
        private readonly IKeysService _keysService;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ITranslationProvider _translationProvider;

        /// <summary>
        /// Leaves all sections and registers null; only the other constructor produces usable
        /// sections.
        /// </summary>
        public ButtonSettingsDorranixViewModel()
        {
            _keysService = null;
            _popupWindowProvider = null;
            _translationProvider = null;
            _buttonsAction = null;
            _keyboardShortcuts = null;
            _executePaths = null;
            Left1Button = null;
            Left2Button = null;
            Right1Button = null;
            Right2Button = null;
        }

        public ButtonSettingsDorranixViewModel(IHwButton hardwareButton,
            ILocalizedEnumViewModelFactory localizedEnumViewModelFactory,
            IKeysService keysService,
            IPopupWindowProvider popupWindowProvider,
            ITranslationProvider translationProvider)
        {
            _keysService = keysService;
            _popupWindowProvider = popupWindowProvider;
            _translationProvider = translationProvider;

            // These are held only to build the sections. Each array must have entries at indices 0
            // to 3.
            _buttonsAction = hardwareButton.ButtonsAction;
            _keyboardShortcuts = hardwareButton.KeyboardShortcuts;
            _executePaths = hardwareButton.ExecutePaths;

            // The index order is 0 Left1, 1 Left2, 2 Right2, 3 Right1. The right-hand pair is
            // stored in reverse, so index 2 feeds Right2 and index 3 feeds Right1.
            Left1Button = new ButtonSettingSectionViewModel(localizedEnumViewModelFactory.GetLocalizedEnumViewModel(_buttonsAction[0])
                , _keyboardShortcuts[0]
                , _executePaths[0]
                , _keysService
                , _popupWindowProvider
                , _translationProvider);
            Left2Button = new ButtonSettingSectionViewModel(localizedEnumViewModelFactory.GetLocalizedEnumViewModel(_buttonsAction[1])
                , _keyboardShortcuts[1]
                , _executePaths[1]
                , _keysService
                , _popupWindowProvider
                , _translationProvider);
            Right2Button = new ButtonSettingSectionViewModel(localizedEnumViewModelFactory.GetLocalizedEnumViewModel(_buttonsAction[2])
                , _keyboardShortcuts[2]
                , _executePaths[2]
                , _keysService
                , _popupWindowProvider
                , _translationProvider);
            Right1Button = new ButtonSettingSectionViewModel(localizedEnumViewModelFactory.GetLocalizedEnumViewModel(_buttonsAction[3])
                , _keyboardShortcuts[3]
                , _executePaths[3]
                , _keysService
                , _popupWindowProvider
                , _translationProvider);
        }

        /// <summary>
        /// Each of the four sections is fixed for the lifetime of this view model.
        /// </summary>
        public ButtonSettingSectionViewModel Left1Button { get; }

        public ButtonSettingSectionViewModel Left2Button { get; }

        public ButtonSettingSectionViewModel Right1Button { get; }

        public ButtonSettingSectionViewModel Right2Button { get; }
    }
}
