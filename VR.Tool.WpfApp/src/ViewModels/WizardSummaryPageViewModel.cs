/*
 * Shows what the earlier pages recorded. On each start it copies the device type and five page
 * results from the shared WizardContext into bindable properties. The values are a copy taken at
 * start, so later changes to the context show only after the next start. A null in the context
 * passes through as null.
 */
using VR.Tool.Core.Enums;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels;

public class WizardSummaryPageViewModel : WizardPageViewModelBase
{
    private readonly WizardContext _wizardContext;

    /// <summary>
    /// Each field stays null until the first DoStartActionAsync, or after it if the context value
    /// is null.
    /// </summary>
    private DeviceType? _deviceType;
    private WizardPageResult? _connectionPageResult;
    private WizardPageResult? _elletorRuntimePageResult;
    private WizardPageResult? _handTrackingPageResult;
    private WizardPageResult? _openXrPageResult;
    private WizardPageResult? _steamVrPageResult;

    public WizardSummaryPageViewModel()
    {
        // The context is left null, so DoStartActionAsync cannot run on an instance built this
        // way.
        _wizardContext = null!;
    }

    public WizardSummaryPageViewModel(WizardContext wizardContext)
    {
        _wizardContext = wizardContext;
    }

    public DeviceType? DeviceType
    {
        get => _deviceType;
        set => SetProperty(ref _deviceType, value);
    }

    public WizardPageResult? ConnectionPageResult
    {
        get => _connectionPageResult;
        set => SetProperty(ref _connectionPageResult, value);
    }

    public WizardPageResult? ElletorRuntimePageResult
    {
        get => _elletorRuntimePageResult;
        set => SetProperty(ref _elletorRuntimePageResult, value);
    }

    public WizardPageResult? HandTrackingPageResult
    {
        get => _handTrackingPageResult;
        set => SetProperty(ref _handTrackingPageResult, value);
    }

    public WizardPageResult? OpenXrPageResult
    {
        get => _openXrPageResult;
        set => SetProperty(ref _openXrPageResult, value);
    }

    public WizardPageResult? SteamVrPageResult
    {
        get => _steamVrPageResult;
        set => SetProperty(ref _steamVrPageResult, value);
    }

    public override void CancelOperations()
    {
    }

    public override async Task DoStartActionAsync()
    {
        await base.DoStartActionAsync();

        // Reads only. The earlier pages write these values in their DoEndActionAsync, so they must
        // have ended before this page starts.
        DeviceType = _wizardContext.DeviceType;
        ConnectionPageResult = _wizardContext.ConnectionStatus;
        ElletorRuntimePageResult = _wizardContext.RuntimeStatus;
        HandTrackingPageResult = _wizardContext.HandTrackingStatus;
        OpenXrPageResult = _wizardContext.OpenXrStatus;
        SteamVrPageResult = _wizardContext.SteamVrStatus;
    }
}
