/*
 * Describes one diagnostic dump: device identity, host system details, settings, sensor and IMU
 * readings, debug messages and logs, each held in a nullable property so any section can be left
 * empty. Each settings entry pairs a name with untyped data.
 */
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.WpfApp.Models.Logs;

namespace VR.Tool.WpfApp.Models.DiagnosticDump;

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using VR.Tool.Common.Attributes;

class DiagnosticDump
{
    public string? SerialNumber { get; set; }
    public string? Model { get; set; }
    public string? OperatingSystem { get; set; }
    public string[]? GPU { get; set; }
    public string[]? EventLogEntries { get; set; }
    public string[]? Libraries { get; set; }
    public HMDSettings[]? Settings { get; set; }
    public SensorTestResponseModel? SensorTest { get; set; }
    public ImuData[]? ImuData { get; set; }
    public DebugMessageData[]? DebugData { get; set; }
    public LogDto[]? ToolLogs { get; set; }
    public Dictionary<string, string[]>? RuntimeLogs { get; set; }
    public UsbDevice? UsbTree { get; set; }

}
[InfinitusTool]
[JsonObject("HMDSettings")]
class HMDSettings
{
    /// <summary>
    /// Both properties are get-only, so this constructor is the only place they are set, including
    /// when Newtonsoft.Json builds an instance.
    /// </summary>
    [JsonConstructor]
    public HMDSettings(string n, object d)
    {
        Name = n;
        Data = d;
    }
    /// <summary>
    /// Serialized under lowercase keys, so the JSON reads "name" and "data".
    /// </summary>
    [JsonProperty(PropertyName = "name")]
    public string Name { get; }
    [JsonProperty(PropertyName = "data")]
    public object Data { get; }
}
