/*
 * Builds the debug settings request from enabled and console flags, a level, and a list of module
 * names. There are three constructors: a parameterless one for the deserializer, one that filters
 * a module collection down to the enabled names, and one that takes a ready-made name list.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Collections.ObjectModel;
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

public class DebugRequest : BaseRequest
{
    /// <summary>
    /// Tells System.Text.Json to use this constructor when deserializing, since the class declares
    /// several.
    /// </summary>
    [JsonConstructor]
    public DebugRequest()
    {
    }

    public DebugRequest(bool enabled, bool console_enabled, int level, ObservableCollection<DebugModule> parsedModules)
    {
        this.Enabled = enabled;
        this.ConsoleEnabled = console_enabled;
        this.Level = level;
        // Starting with an empty list means a null or all-disabled collection still produces an
        // empty, non-null Modules.
        this.Modules = new List<string>();
        if (parsedModules != null)
        {
            foreach (DebugModule d in parsedModules)
            {
                // Only modules with Enabled set add their Name, in collection order. For example,
                // A (on), B (off) and C (on) give ["A", "C"].
                if (d.Enabled)
                {
                    this.Modules.Add(d.Name);
                }
            }
        }
    }

    public DebugRequest(bool enabled, bool console_enabled, int level, List<string> modules)
    {
        this.Enabled = enabled;
        this.ConsoleEnabled = console_enabled;
        this.Level = level;
        // Stores the caller's list reference as is, so later changes to that list show up here,
        // and a null argument leaves Modules null.
        this.Modules = modules;
    }

    [JsonPropertyName("enabled")]
    public bool Enabled { get; set; }

    [JsonPropertyName("console_enabled")]
    public bool ConsoleEnabled { get; set; }

    [JsonPropertyName("level")]
    public int Level { get; set; }

    [JsonPropertyName("modules")]
    public List<string> Modules { get; set; }
}
