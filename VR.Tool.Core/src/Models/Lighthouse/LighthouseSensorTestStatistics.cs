/*
 * Groups 32 lighthouse sensors under a named test, creating each one active or inactive from the
 * matching entry of the status array, and reports whether the test passes.
 */
using System.Text.Json.Serialization;
using VR.Tool.Common.Attributes;
using VR.Tool.Core.Enums.Lighthouse;

namespace VR.Tool.Core.Models.Lighthouse;

[InfinitusTool]

public class LighthouseSensorTestStatistics
{
    public const double THRESHOLD = 4;
    public const double LIMIT = 100.0;

    public string Name { get; }

    [JsonIgnore]
    public string TestName {
        get {
            return $"{Name} sensor test";
        }
    }

    public LighthouseSensor[] Sensors { get; }

    public bool IsOk {
        get {
            // The test passes when every sensor is OK or Deactivated, so an all-deactivated set
            // also passes. The loop stops at the first sensor in any other status.
            bool isOk = true;
            for (int i = 0; i < Sensors.Length; i++) {
                if (Sensors[i].Status != SensorStatus.OK && Sensors[i].Status != SensorStatus.Deactivated) {
                    isOk = false;
                    break;
                }
            }
            return isOk;
        }
    }

    public LighthouseSensorTestStatistics(string name, bool[] sensorStatus)
    {
        this.Name = name;
        // The count is fixed at 32, so sensorStatus needs at least 32 entries or indexing throws
        // IndexOutOfRangeException.
        this.Sensors = new LighthouseSensor[32];
        for (int i = 0; i < Sensors.Length; i++) {
            Sensors[i] = new LighthouseSensor(i, sensorStatus[i]);
        }
    }
}
