/*
 * Shared base for Ultraleap installation services. It answers version, headset and Leap 4 and Leap
 * 5 installation questions from ISystemRegistryService and IDevice, while derived classes supply
 * CheckInstallationStatus and InstallAsync. The installation helpers query the registry service on
 * every call and combine the Leap 4 and Leap 5 results.
 */
using Microsoft.Extensions.Logging;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Models;
using NAudio.CoreAudioApi;
using Selvelix.Common;

namespace VR.Tool.WpfApp.Services;

public abstract class UltraleapInstallationServiceBase : IUltraleapInstallationService
{
    private readonly ISystemRegistryService _systemRegistryService;
    private readonly IDevice _device;
    private readonly ILogger _logger;

    protected UltraleapInstallationServiceBase(ISystemRegistryService systemRegistryService, IDevice device, ILogger logger)
    {
        _systemRegistryService = systemRegistryService;
        _device = device;
        _logger = logger;
    }

    /// <summary>
    /// True only when Leap 5 is present and Leap 4 is absent.
    /// </summary>
    public bool WasUltraleapAlreadyInstalled() => IsJustLeap5Installed();
    
    public abstract UltraleapInstallationStatusResult CheckInstallationStatus();
    public abstract Task InstallAsync();

    public string GetUltraleapVersion()
    {
        var path = _systemRegistryService.GetLeap5Path();
        var version = FileHelpers.GetProductVersion(path);
        // An unknown version gives an empty string, never null.
        return version ?? string.Empty;
    }

    public bool HeadsetHasLeapController()
    {
        // A device that is not open reports no controller, without being queried.
        if(!_device.IsOpened)
        {
            return false;
        }
        
        try
        {
            // A null or empty result means there is no controller, and any exception is logged and
            // treated the same way.
            var result = _device.GetLeapDip();
            return !string.IsNullOrEmpty(result);
        }
        catch(Exception e)
        {
            _logger.LogError(e, "Cannot get leap information.");
            
            return false;
        }
    }
    
    protected bool AreBothLeap4AndLeap5Installed() => IsLeap4Installed() && IsLeap5Installed();
    protected bool IsJustLeap4Installed() => IsLeap4Installed() && !IsLeap5Installed();
    protected bool IsJustLeap5Installed() => !IsLeap4Installed() && IsLeap5Installed();
    protected bool IsLeap4Installed() => _systemRegistryService.IsLeap4Installed();
    protected bool IsLeap5Installed() => _systemRegistryService.IsLeap5Installed();
}
