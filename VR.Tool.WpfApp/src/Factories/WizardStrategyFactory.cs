/*
 * Picks the wizard strategy class for a headset type and builds it with ActivatorUtilities.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using VR.Tool.WpfApp.Strategies;
using VR.Tool.Device.Enums;

namespace VR.Tool.WpfApp.Factories;

public static class WizardStrategyFactory
{
    public static IWizardStrategy Create(HeadsetType headsetType, IServiceProvider serviceProvider)
    {
        // CreateInstance fills constructor parameters from the service provider, so the strategy
        // classes need not be registered themselves. Any other enum value throws
        // ArgumentException.
        return headsetType switch
        {
            HeadsetType.Dorranix => ActivatorUtilities.CreateInstance<DorranixWizardStrategy>(serviceProvider),
            HeadsetType.Elletor => ActivatorUtilities.CreateInstance<ElletorWizardStrategy>(serviceProvider),
            _ => throw new ArgumentException($"Unknown headset type: {headsetType}")
        };
    }
}
