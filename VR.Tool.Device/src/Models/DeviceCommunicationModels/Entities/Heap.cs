/*
 * Maps the heap figures from JSON and derives a used-percentage and a text label from Free and
 * Size; MinimumFree is used by neither.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System;
using System.Globalization;
using System.Text.Json.Serialization;

public class Heap
{
    [JsonPropertyName("free")]
    public int Free { get; set; }

    [JsonPropertyName("minimum_free")]
    public int MinimumFree { get; set; }

    [JsonPropertyName("size")]
    public int Size { get; set; }

    /// <summary>
    /// Gives the used share rounded to two decimals. For example, Free 25000 and Size 100000 give
    /// (1 - 0.25) * 100 = 75. The cast to double avoids integer division, and a Size of 0 gives a
    /// non-finite value rather than an exception.
    /// </summary>
    public double FilledPercentage
    {
        get
        {
            return Math.Round((1 - (this.Free / (double)this.Size)) * 100, 2);
        }
    }

    /// <summary>
    /// Gives used bytes out of total bytes with invariant thousands separators. For example, Free
    /// 25000 and Size 100000 give "75,000 out of 100,000 bytes".
    /// </summary>
    public string Label
    {
        get
        {
            return (this.Size - this.Free).ToString("0,0", CultureInfo.InvariantCulture) + " out of " + this.Size.ToString("0,0", CultureInfo.InvariantCulture) + " bytes";
        }
    }
}
