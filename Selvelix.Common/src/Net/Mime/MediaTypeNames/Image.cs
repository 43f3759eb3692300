/*
 * Image MIME type names: IsImage matches only the exact PNG, GIF, JPEG or TIFF strings and not
 * SVG, while IsSvg checks SVG alone.
 */
namespace Selvelix.Common.Net.Mime.MediaTypeNames;

public static class Image
{
    public const string Png = "image/png";
    public const string Svg = "image/svg+xml";

    public static bool IsImage(string mimeType) => mimeType is Png or "image/gif" or "image/jpeg" or "image/tiff";

    public static bool IsSvg(string mimeType) => mimeType is Svg;
}
