/*
 * Carries one InstallationStatus to event handlers. The value is fixed when the arguments are
 * constructed.
 */
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.EventArguments;

public class InstallationStateChangedEventArgs : EventArgs
{
    public InstallationStateChangedEventArgs(InstallationStatus installationStatus)
    {
        InstallationStatus = installationStatus;
    }

    public InstallationStatus InstallationStatus { get; }
}
