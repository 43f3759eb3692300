/*
 * Exposes a device count and device infos, Init and Destroy calls, and a poll that returns sensor
 * hits for a device id.
 */
using System.Collections.Generic;
using VR.Tool.Core.Models.Lighthouse;

namespace VR.Tool.Core.Services.Lighthouse;

public interface ILighthouseAPIWrapper
{
    byte DeviceCount { get; }
    List<DeviceInfo> DeviceInfos { get; }
    void Init();
    /// <summary>
    /// sensors_hits is an out parameter, so every implementation must assign it before returning.
    /// </summary>
    void PollSensors(int id, out int[] sensors_hits);
    void Destroy();
}
