// Stand-in for the vendor's USB hub library (HubChecker), which is not to be had. It reports the
// connected USB devices with a given vendor and product id and their speed: those that a test has
// set in ConnectedHubs, and none otherwise. The speed numbers follow VR.Tool.Core.Enums.HubSpeed
// (0 Unknown, 1 LowSpeed, 2 FullSpeed, 3 HighSpeed, 4 SuperSpeed, 5 SuperSpeedPlus, 6 TwoFiftySix,
// 7 OneTwentyEight).
namespace HubChecker;

public struct HubDetail
{
    public int vid;
    public int pid;
    public int speed;
}

public static class HubChecker
{
    /// <summary>
    /// Hubs a test sets; none otherwise.
    /// </summary>
    public static IList<HubDetail>? ConnectedHubs { get; set; }

    public static List<HubDetail> GetHubDetails(int vid, int pid)
    {
        return (ConnectedHubs ?? []).Where(h => h.vid == vid && h.pid == pid).ToList();
    }
}
