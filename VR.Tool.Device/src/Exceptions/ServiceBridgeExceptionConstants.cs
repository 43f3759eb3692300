/*
 * Holds a constant key whose value equals its own property name.
 */
namespace VR.Tool.Device.Exceptions
{
    internal static class ServiceBridgeExceptionConstants
    {
        public static string DevComProtocolCmdConnectionLost { get => nameof(DevComProtocolCmdConnectionLost); }
    }
}
