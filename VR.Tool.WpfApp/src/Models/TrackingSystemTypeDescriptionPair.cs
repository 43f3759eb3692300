/*
 * Immutable pairing of a TrackingSystemType value with a description text, set once through the
 * constructor and exposed through read-only properties.
 */
using VR.Tool.Installer.Enums;

namespace VR.Tool.WpfApp.Models
{
    public class TrackingSystemTypeDescriptionPair
    {
        public TrackingSystemTypeDescriptionPair(TrackingSystemType trackingSystemType, string description)
        {
            TrackingSystemType = trackingSystemType;
            Description = description;
        }

        public TrackingSystemType TrackingSystemType { get; }
        public string Description { get; }
    }
}
