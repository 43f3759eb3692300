/*
 * Simulated brightness state: the level and TePwm permission can change inside the assembly, while
 * TePwm support and the left and right settings are fixed at construction.
 */
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Mocking.Models
{
    internal class LcdBrightness
    {
        public required int Brightness { get; internal set; }
        
        public required bool IsTePwmSupported { get; internal init; }
        
        public required bool IsTePwmAllowed { get; internal set; }

        public required LcdBrightnessSettingsResponse LeftDisplaySettings { get; internal init; }

        public required LcdBrightnessSettingsResponse RightDisplaySettings { get; internal init; }
    }
}
