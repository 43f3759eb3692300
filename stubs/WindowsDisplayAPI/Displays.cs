// Stands in for WindowsDisplayAPI (Device, Display, UnAttachedDisplay, DisplaySetting): the displays Windows knows.
// There are none unless they are added to Display.Attached or UnAttachedDisplay.Present; enabling an unattached
// display attaches it once the saved settings are applied.
using System.Drawing;
using Microsoft.Win32;

namespace WindowsDisplayAPI;

public abstract class Device
{
    protected Device(string devicePath)
    {
        DevicePath = devicePath;
    }

    /// <summary>The PnP instance id, for example DISPLAY\VRG0001\5&amp;1a2b3c&amp;0&amp;UID256.</summary>
    public string DevicePath { get; }

    public RegistryKey? OpenDevicePnPKey() =>
        Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\" + DevicePath);
}

public class Display : Device
{
    public static List<Display> Attached { get; } = new();

    public Display(string devicePath, DisplaySetting currentSetting) : base(devicePath)
    {
        CurrentSetting = currentSetting;
    }

    public DisplaySetting CurrentSetting { get; }

    public static IEnumerable<Display> GetDisplays() => Attached.ToArray();
}

public class UnAttachedDisplay : Device
{
    public static List<UnAttachedDisplay> Present { get; } = new();

    private readonly DisplayPossibleSetting _preferredSetting;

    public UnAttachedDisplay(string devicePath, DisplayPossibleSetting preferredSetting) : base(devicePath)
    {
        _preferredSetting = preferredSetting;
    }

    internal DisplaySetting? SavedSetting { get; private set; }

    public static IEnumerable<UnAttachedDisplay> GetUnAttachedDisplays() => Present.ToArray();

    public DisplayPossibleSetting GetPreferedSetting() => _preferredSetting;

    public void Enable(DisplaySetting displaySetting, bool apply = false)
    {
        SavedSetting = displaySetting;
        if (apply) DisplaySetting.ApplySavedSettings();
    }
}

public class DisplayPossibleSetting
{
    public DisplayPossibleSetting(Size resolution)
    {
        Resolution = resolution;
    }

    public Size Resolution { get; }
}

public class DisplaySetting : DisplayPossibleSetting
{
    public DisplaySetting(DisplayPossibleSetting validSetting, Point position) : base(validSetting.Resolution)
    {
        Position = position;
    }

    public Point Position { get; }

    public static void ApplySavedSettings()
    {
        foreach (var display in UnAttachedDisplay.Present.Where(display => display.SavedSetting != null).ToArray())
        {
            UnAttachedDisplay.Present.Remove(display);
            Display.Attached.Add(new Display(display.DevicePath, display.SavedSetting!));
        }
    }
}
