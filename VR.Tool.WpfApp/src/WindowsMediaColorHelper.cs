/*
 * Passes WPF colours through the core RGB-to-HSL conversions, and copies all four ARGB channels
 * one for one between WPF and System.Drawing colours.
 */
using VR.Tool.Core.Helpers;
using MediaColor = System.Windows.Media.Color;

namespace VR.Tool.WpfApp;

/// <summary>
/// The core ColorHelper's conversions for WPF colours, and conversions between WPF and System.Drawing colours.
/// </summary>
public static class WindowsMediaColorHelper
{
    public static MediaColor HslToColor(double hue, double saturation, double lightness)
    {
        var (r, g, b) = ColorHelper.HslToColor(hue, saturation, lightness);
        // FromRgb sets alpha to 255, so the result is always opaque.
        return MediaColor.FromRgb(r, g, b);
    }

    /// <summary>
    /// Alpha is not passed on, so a translucent colour gets the same HSL as its opaque form.
    /// </summary>
    public static (double Hue, double Saturation, double Lightness) ToHsl(this MediaColor color) =>
        ColorHelper.ColorToHsl(color.R, color.G, color.B);

    public static MediaColor ToWindowsMediaColor(this System.Drawing.Color color) =>
        MediaColor.FromArgb(color.A, color.R, color.G, color.B);

    public static System.Drawing.Color ToSystemDrawingColor(this MediaColor color) =>
        System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
}
