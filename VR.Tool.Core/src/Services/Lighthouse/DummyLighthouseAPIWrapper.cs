/*
 * Stands in for the native lighthouse wrapper with generated data. Init adds one fake clip-on
 * device with 32 sensors, all marked active, and a dash-separated MAC-style serial. PollSensors
 * returns 32 random hit counts whatever id it is given.
 */
using VR.Tool.Core.Enums.Lighthouse;
using VR.Tool.Core.Models.Lighthouse;
using Bogus;
using System.Collections.Generic;
using System.Linq;

namespace VR.Tool.Core.Services.Lighthouse;

public class DummyLighthouseAPIWrapper : ILighthouseAPIWrapper
{
    public List<DeviceInfo> DeviceInfos { get; } = [];

    public DummyLighthouseAPIWrapper()
    {
        _deviceFaker = new Faker<DeviceInfo>()
            .RuleFor(d => d.DeviceType, f => EDeviceType.XtalClipon)
            .RuleFor(d => d.SensorsStatus, f => Enumerable.Range(0, 32).Select(_ => true).ToArray())
            .RuleFor(d => d.SensorsMap, f => Enumerable.Range(0, 32).ToArray())
            .RuleFor(d => d.SerialNumber, f => f.Internet.Mac("-"));

        _sensorHitsFaker = new("en");
    }

    public byte DeviceCount { get; private set; }
    private Faker<DeviceInfo> _deviceFaker;
    private Faker _sensorHitsFaker;

    public void Destroy()
    {

    }

    public void Init()
    {
        DeviceInfos.Add(_deviceFaker.Generate());
        DeviceCount = 1;
    }

    public void PollSensors(int id, out int[] sensors_hits)
    {
        // A random coin flip per sensor gives a count from 0 to 100 or from 100 to 9999.
        sensors_hits = _sensorHitsFaker
            .Make(32, () => !_sensorHitsFaker.Random.Bool() ? _sensorHitsFaker.Random.Int(0, 100) : _sensorHitsFaker.Random.Int(100, 9999))
            .ToArray();
    }
}
