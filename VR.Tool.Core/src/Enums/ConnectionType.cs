/*
 * Distinguishes multicast (0) from singlecast (1); Multicast is therefore the default value.
 */
namespace VR.Tool.Core.Enums;

public enum ConnectionType
{
    Multicast,
    Singlecast
}
