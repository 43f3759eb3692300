using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Enums;
using VR.Tool.Installer.Enums;

namespace VR.Tool.WpfApp.ViewModels.Dorranix
{
    public partial class WizardHardwareCheckDorranixViewModel
    {
        /// <summary>
        /// Installs g-Audio when the installer does not report it as up to date and the user agrees.
        /// The headset restarts during the update, so the wizard context is told to expect that.
        /// </summary>
        private async Task UpdateAudioIfNeededAsync(CancellationToken cancellationToken)
        {
            var status = await _audioInstaller.QueryStatusAsync();
            if (status.Status == ElletorInstallationStatus.Success || cancellationToken.IsCancellationRequested)
            {
                return;
            }

            if (!_popupProvider.ShowDecisionAndGetResult(
                    TranslationManager.Instance.Translate("Wizarad_HardwareCheck_AudioCheck_PopupText"),
                    PopupButtonType.Update, PopupButtonType.Skip,
                    TranslationManager.Instance.Translate("Wizarad_HardwareCheck_AudioCheck_PopupCaption")))
            {
                return;
            }

            _wizardContext.WasHeadsetRestartedDuringAudioUpdate = true;
            _popupProvider.ShowWaiting(TranslationManager.Instance.Translate("Wizarad_HardwareCheck_AudioCheck_PopupUpdating"));
            try
            {
                await _audioInstaller.UpdateAsync();
            }
            finally
            {
                await _popupProvider.CloseWaitingAsync();
            }
        }
    }
}
