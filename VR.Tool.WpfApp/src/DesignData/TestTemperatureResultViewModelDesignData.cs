/*
 * Builds a TestTemperatureResultViewModel from a faked TempResponseModel whose sensor list is
 * fixed to two named readings, 5 and 6, and gives it a fixed test name.
 */
using AutoBogus;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData;

public static class TestTemperatureResultViewModelDesignData
{
    static TestTemperatureResultViewModelDesignData()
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

        // Only Sensors is fixed here; AutoFaker fills the other members of the response with
        // random values.
        var responseFaker = new AutoFaker<TempResponseModel>()
            .RuleFor(_ => _.Sensors, c => [sensor1Result, sensor2Result]);

       
        // TestName is assigned by the initializer after construction.
        ViewModel = new TestTemperatureResultViewModel(responseFaker.Generate())
        {
            TestName = "Test XYZ"
        };

    }

    public static TestTemperatureResultViewModel ViewModel { get; }
}
