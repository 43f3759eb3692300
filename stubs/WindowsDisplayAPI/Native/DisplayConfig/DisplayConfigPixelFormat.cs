// Stands in for WindowsDisplayAPI.Native.DisplayConfig (DisplayConfigPixelFormat): the DISPLAYCONFIG_PIXELFORMAT value the app asks for.
namespace WindowsDisplayAPI.Native.DisplayConfig;

public enum DisplayConfigPixelFormat : uint
{
    PixelFormat32Bpp = 4
}
