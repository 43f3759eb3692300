/*
 * Checks whether the runtime is running correctly and, if it is not, shows a localized error popup
 * and waits until the user closes it. The parameterless overload fetches RunningApplicationInfo
 * from ISystemService and hands it to the second overload, which callers can also use with info
 * they already have. Nothing is returned, and the application keeps running either way.
 */
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.WpfApp.Extensions;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.Services;

public class CheckRuntimeService : ICheckRuntimeService
{
    private readonly ISystemService _systemService;
    private readonly IPopupWindowProvider _popUpProvider;

    public CheckRuntimeService(ISystemService systemService, IPopupWindowProvider popupProvider)
    {
        _popUpProvider = popupProvider;
        _systemService = systemService;
    }

    public void CheckRuntime()
    {
        RunningApplicationInfo runningApplicationInfo = _systemService.GetRunningApplicationInfo();
        CheckRuntime(runningApplicationInfo);
    }

    public void CheckRuntime(RunningApplicationInfo? runningApplicationInfo)
    {
        // The decision rests entirely on the IsRuntimeNotRunningCorrectly extension, applied to
        // the nullable info.
        if (runningApplicationInfo.IsRuntimeNotRunningCorrectly())
        {
            string popupMessage = TranslationManager.Instance.TranslationProvider.GetTranslation("RuntimeCheck_RuntimeIsNotRunningCorrectly");
            _popUpProvider.ShowErrorAndWaitForClose(popupMessage, PopupButtonType.Yes);
        }
    }
}
