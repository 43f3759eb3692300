using System.Threading.Tasks;

namespace VR.Tool.Core.Services;

/// <summary>
/// Runs eye calibration asynchronously.
/// </summary>
public interface IEyeService
{
    Task CalibrateEyesAsync();
}
