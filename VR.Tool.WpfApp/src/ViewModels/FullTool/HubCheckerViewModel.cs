/*
 * Checks USB hub details when CheckHubCommand runs and shows the result as translated text in an
 * info popup. BuildReport first requires each reported PID to have a count of exactly 1. Only when
 * every count passes does it list each entry's speed against its required speed. It ends with a
 * separator and an overall success or failure line.
 */
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class HubCheckerViewModel : ViewModelBase
{
    private readonly IHubCheckerService? _hubCheckerService;
    private readonly IPopupWindowProvider? _popupWindowProvider;

    /// <summary>
    /// Leaves both services and CheckHubCommand null.
    /// </summary>
    public HubCheckerViewModel()
    {
    }

    public HubCheckerViewModel(IHubCheckerService hubCheckerService, IPopupWindowProvider popupWindowProvider)
    {
        _hubCheckerService = hubCheckerService;
        _popupWindowProvider = popupWindowProvider;
        CheckHubCommand = new RelayCommand(_ => CheckHub());
    }

    public ICommand? CheckHubCommand { get; }

    private void CheckHub()
    {
        var result = _hubCheckerService!.CheckHubDetails();
        var resultStr = BuildReport(result);
        _popupWindowProvider!.ShowTextAndWaitForClose(resultStr, TranslationManager.Instance.Translate("FullTool_HubChecker_Results"), PopupButtonType.Info);
    }

    /// <summary>
    /// Example: entries with counts 1 and 2 give a second line suffixed with the expected count 1,
    /// then the count-invalid line, no speed section and a failure verdict. An empty array passes
    /// both checks and reports success.
    /// </summary>
    private string BuildReport(HubDetailResult[] result)
    {
        var resultBuilder = new System.Text.StringBuilder();
        var hubsCountOk = true;
        var hubsSpeedOk = true;
        foreach (var pid in result)
        {
            var hubsCountResult = string.Empty;
            if (pid.Count != 1)
            {
                hubsCountResult = TranslationManager.Instance.Translate("FullTool_HubChecker_ShouldBe", 1);
                hubsCountOk = false;
            }

            resultBuilder.Append(TranslationManager.Instance.Translate("FullTool_HubChecker_NumberOfHuds", pid.Pid, pid.Count));
            resultBuilder.AppendLine(hubsCountResult);
        }

        // Speeds are checked only when all counts are valid; otherwise hubsSpeedOk stays true, and
        // the verdict still fails through hubsCountOk.
        if (!hubsCountOk)
        {
            resultBuilder.AppendLine(TranslationManager.Instance.Translate("FullTool_HubChecker_CountInvalid"));
        }
        else
        {
            resultBuilder.AppendLine(TranslationManager.Instance.Translate("FullTool_HubChecker_CountOk"));

            foreach (var pid in result)
            {
                var hubsSpeedResult = string.Empty;
                // Any value other than RequiredSpeed marks the entry with the expected speed and
                // fails the speed check.
                if (pid.Speed != pid.RequiredSpeed)
                {
                    hubsSpeedResult = TranslationManager.Instance.Translate("FullTool_HubChecker_ShouldBe", pid.RequiredSpeed);
                    hubsSpeedOk = false;
                }

                resultBuilder.Append(TranslationManager.Instance.Translate("FullTool_HubChecker_HubSpeed", pid.Pid, pid.Speed));
                resultBuilder.AppendLine(hubsSpeedResult);
            }

            if (hubsSpeedOk)
            {
                resultBuilder.AppendLine(TranslationManager.Instance.Translate("FullTool_HubChecker_SpeedOk"));
            }
            else
            {
                resultBuilder.AppendLine(TranslationManager.Instance.Translate("FullTool_HubChecker_SpeedInvalid"));
            }
        }

        resultBuilder.AppendLine(TranslationManager.Instance.Translate("FullTool_HubChecker_ResuoltSeparator"));
        if (hubsCountOk && hubsSpeedOk)
        {
            resultBuilder.AppendLine(TranslationManager.Instance.Translate("FullTool_HubChecker_Success"));
        }
        else
        {
            resultBuilder.AppendLine(TranslationManager.Instance.Translate("FullTool_HubChecker_Failiure"));
        }

        return resultBuilder.ToString();
    }
}
