/*
 * Holds timing mode strings, since both executor interfaces take TimingMode as string.
 */
namespace VR.Tool.Core.Executors.Enums;

public static class TimingMode
{
    public const string Min = "min";
    public const string Four = "4";
}
