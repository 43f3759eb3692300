// Stands in for WindowsDisplayAPI.Native.DisplayConfig (DisplayConfigPixelFormat): the DISPLAYCONFIG_PIXELFORMAT values.
namespace WindowsDisplayAPI.Native.DisplayConfig;

public enum DisplayConfigPixelFormat : uint
{
    NotSpecified = 0,
    PixelFormat8Bpp = 1,
    PixelFormat16Bpp = 2,
    PixelFormat24Bpp = 3,
    PixelFormat32Bpp = 4,
    PixelFormatNonGDI = 5
}
