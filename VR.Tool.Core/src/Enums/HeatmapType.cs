/*
 * Two heatmap kinds: Heatmap = 0 (the default) and Trail = 1.
 */
namespace VR.Tool.Core.Enums;

public enum HeatmapType
{
    Heatmap,

    Trail
}
