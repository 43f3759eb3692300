using System.Globalization;
using VR.Tool.Core.Constants;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Exceptions;

namespace VR.Tool.Core.Models;

/// <summary>
/// An NVIDIA card as Windows reports it, checked against the supported-card lists and the driver
/// thresholds of its family (GeForce or Quadro).
/// </summary>
public class GraphicsCard
{
    private readonly string _driverVersion;

    public GraphicsCard(string name, string driverVersion, int architecture)
    {
        Name = name;
        _driverVersion = driverVersion;
    }

    public string Name { get; }

    public GraphicCardType Type =>
        GraphicCardConstants.SupportedGraphicCards.Contains(Name, StringComparer.OrdinalIgnoreCase) ? GraphicCardType.Supported
        : GraphicCardConstants.UnsupportedGraphicCards.Contains(Name, StringComparer.OrdinalIgnoreCase) ? GraphicCardType.Unsupported
        : GraphicCardType.NotRecognized;

    /// <summary>
    /// Windows gives the driver as e.g. "31.0.15.6603"; NVIDIA's own number is its last five digits,
    /// "566.03". Equal to the recommended version is OK, newer is not verified, older but not below
    /// the minimum is not recommended, below the minimum is not supported.
    /// </summary>
    public GraphicDriverState GetDriverState()
    {
        var (recommended, minimal) = GetThresholds();
        var digits = new string(_driverVersion.Where(char.IsDigit).ToArray());
        var version = decimal.Parse(digits[^5..^2] + "." + digits[^2..], CultureInfo.InvariantCulture);

        return version.CompareTo(decimal.Parse(recommended, CultureInfo.InvariantCulture)) switch
        {
            0 => GraphicDriverState.OK,
            > 0 => GraphicDriverState.NotVerified,
            _ when version >= decimal.Parse(minimal, CultureInfo.InvariantCulture) => GraphicDriverState.NotRecommended,
            _ => GraphicDriverState.NotSupported
        };
    }

    public string GetOptimalDriverVersion() => GetThresholds().Recommended;

    private (string Recommended, string Minimal) GetThresholds()
    {
        var name = Name.ToUpperInvariant();

        if (name.Contains(GraphicCardConstants.Quadro))
        {
            return (GraphicCardConstants.RecommendedQuadroDriverVersion, GraphicCardConstants.MinimalQuadroDriverVersion);
        }

        if (name.Contains(GraphicCardConstants.GeForce))
        {
            return (GraphicCardConstants.RecommendedGeForceDriverVersion, GraphicCardConstants.MinimalGeForceDriverVersion);
        }

        throw new UnknownGraphicsCardTypeException();
    }
}
