namespace VR.Tool.WpfApp.EventArguments;

/// <summary>
/// A desktop position in WPF device-independent units.
/// </summary>
public class LocationChangedEventArgs : EventArgs
{
    public LocationChangedEventArgs(double x, double y)
    {
        X = x;
        Y = y;
    }

    public double X { get; }

    public double Y { get; }
}
