/*
 * Hardware-check wizard page that adds nothing to its base class and only passes its injected
 * dependencies through.
 */
using Microsoft.Extensions.Logging;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Settings;

namespace VR.Tool.WpfApp.ViewModels.Vrg
{
    public class WizardHardwareCheckVrgViewModel : WizardHardwareCheckBaseViewModel
    {
        public WizardHardwareCheckVrgViewModel()
        {
        }

        /// <summary>
        /// Passes each dependency unchanged to the base constructor, which supplies all of this
        /// page's behaviour.
        /// </summary>
        public WizardHardwareCheckVrgViewModel(
            IDevice device,
            IPopupWindowProvider popupWindowProvider,
            ILogger<WizardHardwareCheckBaseViewModel> logger,
            IComputerComponentInformationService computerComponentInformationService,
            ApplicationSettings applicationSettings)
            : base(device, popupWindowProvider, logger, computerComponentInformationService, applicationSettings)
        {
        }
    }
}
