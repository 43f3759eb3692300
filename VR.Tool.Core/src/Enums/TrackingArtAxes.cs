/*
 * Display attributes give the shown names "Y Up" and "Z Up"; YUp = 0 is the default.
 */
using System.ComponentModel.DataAnnotations;

namespace VR.Tool.Core.Enums;

public enum TrackingArtAxes
{
    [Display(Name = "Y Up")] YUp,
    [Display(Name = "Z Up")] ZUp
}
