// Stands in for WindowsDisplayAPI.DisplayConfig (PathInfo and its parts): the active display paths (source ->
// targets) of the Windows display configuration. There are none, and applying paths changes nothing.
using System.Drawing;
using WindowsDisplayAPI.Native.DisplayConfig;

namespace WindowsDisplayAPI.DisplayConfig;

public class PathInfo
{
    /// <summary>
    /// Position and pixelFormat are discarded here, as is sourceId in PathDisplaySource, unlike the
    /// library, which keeps each of them as a property.
    /// </summary>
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

    public static PathInfo[] GetActivePaths(bool virtualModeAware = false) => [];

    public static void ApplyPathInfos(IEnumerable<PathInfo> pathInfos, bool allowChanges = true)
    {
    }
}

public class PathDisplayAdapter
{
    private PathDisplayAdapter()
    {
    }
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
    private PathDisplayTarget()
    {
    }

    public string EDIDManufactureCode { get; }

    public Size PreferredResolution { get; }
}

public class PathTargetInfo
{
    private PathTargetInfo()
    {
    }

    public PathDisplayTarget DisplayTarget { get; }
}
