/*
 * Tracks one lighthouse sensor's hit count and the largest jump between successive counts. From
 * these it derives a display label, a pass status and a progress fraction. Update must be called
 * with each new count so that MaxHits stays current.
 */
using System.Text.Json.Serialization;
using VR.Tool.Common.Attributes;
using VR.Tool.Core.Enums.Lighthouse;

namespace VR.Tool.Core.Models.Lighthouse;

[InfinitusTool]
public class LighthouseSensor
{
    [JsonIgnore]
    public bool Active { get; } = true;

    public int Hits { get; set; }
    public int MaxHits { get; set; }

    [JsonIgnore]
    public string HitsLabel {
        get {
            if (Active && double.IsNaN(Hits))
                return "Invalid";
            else if (!Active) return "---";
            return Hits.ToString();
        }
    }

    public string Id { get; }

    [JsonIgnore]
    public string DisplayName {
        get {
            return $"Sensor {Id}";
        }
    }

    [JsonConverter(typeof(JsonStringEnumConverter))]
    public SensorStatus Status {
        get {
            if (!Active) return SensorStatus.Deactivated;

            // This check runs before the plain hit test. A sensor with 100 or more hits but no
            // single update that added 4 or more reports MinNotReached; for example, Hits 150 with
            // MaxHits 3.
            if (MaxHits < 4 && Hits >= 100)
                return SensorStatus.MinNotReached;
            if (Hits < 100)
                return SensorStatus.NotEnoughHits;

            return SensorStatus.OK;
        }
    }

    [JsonIgnore]
    public double Progress {
        get {
            // Fraction of the 100-hit target, so 50 hits gives 0.5; values above 1 are not
            // clamped.
            return Hits * 1.0 / 100.0;
        }
    }

    public LighthouseSensor(int i, bool active)
    {
        Id = i.ToString();
        Active = active;
    }

    public void Update(int hits)
    {
        // MaxHits keeps the largest increase seen between two updates; for example, counts 10 then
        // 25 give 15, and a drop in count leaves it unchanged.
        var possibleNewMaxHits = hits - Hits;
        MaxHits = possibleNewMaxHits > MaxHits ? possibleNewMaxHits : MaxHits;
        Hits = hits;
    }
}
