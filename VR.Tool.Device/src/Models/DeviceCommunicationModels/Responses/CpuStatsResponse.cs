/*
 * Holds two Heap snapshots, two CPU total-time counters read as 64-bit integers, and a list of
 * threads. Heap and Heap2 stay null when their keys are missing, while Threads starts empty, so a
 * reply without "threads" yields zero entries.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class CpuStatsResponse : BaseResponse
    {
        [JsonPropertyName("heap")]
        public Heap Heap { get; set; }
        [JsonPropertyName("heap2")]
        public Heap Heap2 { get; set; }
        [JsonPropertyName("cpu_total_time")]
        public long CpuTotalTime { get; set; }
        [JsonPropertyName("recomputed_cpu_total_time")] 
        public long RecomputedCpuTotalTime { get; set; }
        [JsonPropertyName("threads")]
        public List<CpuThread> Threads { get; set; } = new List<CpuThread>();
    }
}
