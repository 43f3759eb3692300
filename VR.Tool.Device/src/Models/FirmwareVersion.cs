/*
 * Represents a four-part firmware version with a build type, a version-control id and an optional
 * build date, and orders versions numerically. The string constructor splits the version on dots
 * and parses the first four parts as integers. The numeric constructor first formats its parts
 * into that string. Comparison looks only at the four numbers, so build type, date and any suffix
 * never affect ordering.
 */
namespace VR.Tool.Device.Models;

public class FirmwareVersion(
    string version,
    string vcsVersion,
    string buildType,
    DateTime? buildDate) : IComparable
{
    public FirmwareVersion(
        int major,
        int minor,
        int bugfix,
        int buildNumber,
        string buildType,
        string vcsVersion,
        DateTime? buildDate)
        : this($"{major}.{minor}.{bugfix}.{buildNumber}", vcsVersion, buildType, buildDate)
    {
    }

    /// <summary>
    /// Each of these four properties splits the string again. Fewer than four dot-separated parts
    /// throws IndexOutOfRangeException, so "1.2.3" fails at Revision. A non-numeric part throws
    /// FormatException.
    /// </summary>
    public int Major { get; } = int.Parse(version.Split('.')[0]);

    public int Minor { get; } = int.Parse(version.Split('.')[1]);

    public int Build { get; } = int.Parse(version.Split('.')[2]);

    public int Revision { get; } = int.Parse(version.Split('.')[3]);

    public string BuildType { get; } = buildType;

    public string VcsVersion { get; } = vcsVersion;

    public DateTime? BuildDate { get; } = buildDate;

    public bool IsEncrypted { get; } = false;

    public string Version => $"{this.VersionNumber}{(!string.IsNullOrEmpty(this.BuildType) ? "-" + this.BuildType : string.Empty)}{(this.IsEncrypted ? "-enc" : string.Empty)}";

    public string VersionNumber => $"{this.Major}.{this.Minor}.{this.Build}.{this.Revision}";

    /// <summary>
    /// Null sorts before any version, and an argument of any other type throws ArgumentException.
    /// </summary>
    public int CompareTo(object? obj)
    {
        if (obj == null)
            return 1;

        if (obj is FirmwareVersion version)
        {
            var result = Major.CompareTo(version.Major);
            if (result != 0)
                return result;

            result = Minor.CompareTo(version.Minor);
            if (result != 0)
                return result;

            result = Build.CompareTo(version.Build);
            if (result != 0)
                return result;

            return Revision.CompareTo(version.Revision);
        }

        throw new ArgumentException("Object must be of type FirmwareVersion");
    }
}
