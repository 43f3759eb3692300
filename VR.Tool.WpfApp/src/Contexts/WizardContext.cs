/*
 * Carries choices and per-page results between wizard steps. Each nullable value stays null until
 * its page sets it, and Clean sets all of them back to null.
 */
using VR.Tool.Core.Enums;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.Contexts;

public class WizardContext
{
    public DeviceType? DeviceType { get; set; }
    public bool? IsMrCheckRequired { get; set; }
    public WizardPageResult? ConnectionStatus { get; set; }
    public WizardPageResult? RuntimeStatus { get; set; }
    public WizardPageResult? HandTrackingStatus { get; set; }
    public WizardPageResult? OpenXrStatus { get; set; }
    public WizardPageResult? SteamVrStatus { get; set; }
    public WizardPageResult? TrackingSystemStatus { get; set; }
    public bool WasHeadsetRestartedDuringAudioUpdate { get; set; }

    public void Clean()
    {
        DeviceType = null;
        IsMrCheckRequired = null;
        ConnectionStatus = null;
        RuntimeStatus = null;
        HandTrackingStatus = null;
        OpenXrStatus = null;
        SteamVrStatus = null;
        TrackingSystemStatus = null;
    }
}
