/*
 * Fakes the sensor test view model with separate left and right sensor data, plus statistics built
 * from a random MAC address and 32 random flags.
 */
using Bogus;
using Selvelix.Common.Fakers;
using VR.Tool.Core.Models.Lighthouse;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class LighthouseSensorTestViewModelFaker : BaseBogusFaker<LighthouseSensorTestViewModel>
{
    public LighthouseSensorTestViewModelFaker()
    {
        // A new sub-faker for each side keeps the two sensor sets independent of each other.
        Bogus.RuleFor(m => m.LighthouseSensorsDataLeftViewModel, f => new LighthouseSensorsDataViewModelFaker().Generate());
        
        Bogus.RuleFor(m => m.LighthouseSensorsDataRightViewModel, f => new LighthouseSensorsDataViewModelFaker().Generate());

        Bogus.RuleFor(m => m.SensorData,
            f => new LighthouseSensorTestStatistics(f.Internet.Mac("-"), [..f.Make(32, () => f.Random.Bool())]));
    }
}
