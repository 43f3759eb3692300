/*
 * Fakes a sensor data view model holding sixteen sensors with random state and hit counts, rebuilt
 * on every Generate call.
 */
using System.Collections.ObjectModel;
using Bogus;
using Selvelix.Common.Fakers;
using VR.Tool.Core.Models.Lighthouse;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class LighthouseSensorsDataViewModelFaker : BaseBogusFaker<LighthouseSensorsDataViewModel>
{
    public LighthouseSensorsDataViewModelFaker()
    {
        Bogus.RuleFor(vm => vm.LighthouseSensors,
            (f) =>
            {
                List<LighthouseSensor> sensors = new ();
                // Sensor ids run from 0 to 15; both bounds of f.Random.Int are inclusive, so hits
                // span 0 to 100 and max hits 0 to 5.
                for (int i = 0;i < 16; i++)
                {
                    var sensor = new LighthouseSensor(i, f.Random.Bool());
                    sensor.Hits = f.Random.Int(0, 100);
                    sensor.MaxHits = f.Random.Int(0, 5);
                    sensors.Add(sensor);
                }
                
                return new ObservableCollection<LighthouseSensor>(sensors);
            });
    }
}
