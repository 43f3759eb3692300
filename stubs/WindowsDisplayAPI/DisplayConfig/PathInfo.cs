// Stands in for WindowsDisplayAPI.DisplayConfig (PathInfo and its parts): the active display paths (source ->
// targets) of the Windows display configuration. There are none until paths are applied.
using System.Drawing;
using WindowsDisplayAPI.Native.DisplayConfig;

namespace WindowsDisplayAPI.DisplayConfig;

public class PathInfo
{
    private static PathInfo[] _activePaths = [];

    public PathInfo(PathDisplaySource displaySource, Point position, Size resolution, DisplayConfigPixelFormat pixelFormat,
        PathTargetInfo[] pathTargetsInfo)
    {
        DisplaySource = displaySource;
        Resolution = resolution;
        TargetsInfo = pathTargetsInfo;
    }

    public PathDisplaySource DisplaySource { get; }

    public Size Resolution { get; }

    public PathTargetInfo[] TargetsInfo { get; }

    public static PathInfo[] GetActivePaths(bool virtualModeAware = false) => _activePaths;

    /// <summary>The given paths replace the whole active configuration.</summary>
    public static void ApplyPathInfos(IEnumerable<PathInfo> pathInfos, bool allowChanges = true) =>
        _activePaths = pathInfos.ToArray();
}

public class PathDisplayAdapter
{
}

public class PathDisplaySource
{
    public PathDisplaySource(PathDisplayAdapter adapter, uint sourceId)
    {
        Adapter = adapter;
    }

    public PathDisplayAdapter Adapter { get; }
}

public class PathDisplayTarget
{
    public PathDisplayTarget(string edidManufactureCode, Size preferredResolution)
    {
        EDIDManufactureCode = edidManufactureCode;
        PreferredResolution = preferredResolution;
    }

    public string EDIDManufactureCode { get; }

    public Size PreferredResolution { get; }
}

public class PathTargetInfo
{
    public PathTargetInfo(PathDisplayTarget displayTarget)
    {
        DisplayTarget = displayTarget;
    }

    public PathDisplayTarget DisplayTarget { get; }
}
