/*
 * Immutable row of per-thread statistics with the brush used to draw it.
 */
using System.Windows.Media;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public record ThreadStats(
    string Name,
    double Percentage,
    double StackFilled,
    ushort StackDepth,
    string State,
    ushort Priority,
    Brush Color
);
