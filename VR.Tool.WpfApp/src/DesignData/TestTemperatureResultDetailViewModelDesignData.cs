/*
 * Builds a TestTemperatureResultDetailViewModel from a faked TempResponseModel whose sensor list
 * is fixed to two named readings with the values 5 and 6.
 */
using AutoBogus;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData;

public static class TestTemperatureResultDetailViewModelDesignData
{
    static TestTemperatureResultDetailViewModelDesignData()
    {
        var sensor1Result = new TempResponseValuesModel
        {
            Name = "Sensor 1",
            Value = 5
        };

        var sensor2Result = new TempResponseValuesModel()
        {
            Name = "Sensor 2",
            Value = 6
        };

        // Every call of the rule builds a new two-item collection around the same two reading
        // objects; all other response members stay random.
        var responseFaker = new AutoFaker<TempResponseModel>()
            .RuleFor(_ => _.Sensors, c => [sensor1Result, sensor2Result]);


        ViewModel = new TestTemperatureResultDetailViewModel(responseFaker.Generate());
    }

    public static TestTemperatureResultDetailViewModel ViewModel { get; }
}
