/*
 * Scales a resolution by an optional factor and returns null when the resolution, the factor or
 * either dimension is missing.
 */
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Helpers
{
    public static class UpscaledResolutionHelper
    {
        public static Resolution? GetUpscaledResolution(Resolution originalResolution, double? upscalingFactor)
        {
            if(originalResolution is not null && upscalingFactor is not null && originalResolution.Height is not null && originalResolution.Width is not null)
            {
                // Each side is rounded up: 1001 × 1.5 = 1501.5 becomes 1502. The scaled height is
                // passed first.
                return new Resolution(
                    (long)Math.Ceiling((decimal)(originalResolution.Height.Value * upscalingFactor.Value)),
                    (long)Math.Ceiling((decimal)(originalResolution.Width.Value * upscalingFactor.Value)));
            }

            return null;
        }
    }
}
