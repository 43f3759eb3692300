/*
 * Each value is the reciprocal of its step in millimetres, e.g. Rounding0_2mm = 5 because 1 / 5 =
 * 0.2; no member equals 0, the default.
 */
namespace VR.Tool.Core.Enums;

public enum IpdRoundingType
{
    Rounding1mm = 1,
    Rounding0_5mm = 2,
    Rounding0_2mm = 5,
    Rounding0_1mm = 10
}
