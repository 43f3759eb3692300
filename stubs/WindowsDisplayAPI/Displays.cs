// Stands in for WindowsDisplayAPI (Device, Display, UnAttachedDisplay, DisplaySetting): the displays Windows knows.
// It reports none, attached or unattached, and applying saved settings changes nothing.
using System.Drawing;
using Microsoft.Win32;

namespace WindowsDisplayAPI;

public abstract class Device
{
    public RegistryKey? OpenDevicePnPKey() => null;
}

public class Display : Device
{
    private Display()
    {
    }

    public DisplaySetting CurrentSetting { get; }

    public static IEnumerable<Display> GetDisplays() => [];
}

public class UnAttachedDisplay : Device
{
    private UnAttachedDisplay()
    {
    }

    public static IEnumerable<UnAttachedDisplay> GetUnAttachedDisplays() => [];

    public DisplayPossibleSetting GetPreferedSetting() => new();

    public void Enable(DisplaySetting displaySetting, bool apply = false)
    {
    }
}

public class DisplayPossibleSetting
{
    internal DisplayPossibleSetting()
    {
    }
}

public class DisplaySetting : DisplayPossibleSetting
{
    public DisplaySetting(DisplayPossibleSetting validSetting, Point position)
    {
        Position = position;
    }

    public Point Position { get; }

    public static void ApplySavedSettings()
    {
    }
}
