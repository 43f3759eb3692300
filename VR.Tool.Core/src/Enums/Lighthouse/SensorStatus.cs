/*
 * Enumerates four lighthouse sensor states; OK is first, so it is the default value.
 */
using VR.Tool.Common.Attributes;

namespace VR.Tool.Core.Enums.Lighthouse;

[InfinitusToolAttribute]
public enum SensorStatus
{
    OK,
    Deactivated,
    NotEnoughHits,
    MinNotReached
}
