/*
 * Builds a TestSensorStep12ResultViewModel from a faked SensorTestResponseModel. Its Cb, Le and Re
 * boards each hold faked Acc, Gyro and Mag sensor results, and the view model gets a fixed test
 * name.
 */
using System;
using AutoBogus;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData
{
    public static class TestSensorStep12ResultViewModelDesignData
    {
        static TestSensorStep12ResultViewModelDesignData()
        {
            // Fixes no init error and zero percent; Errors and Tests are random values from 0 to
            // 10 inclusive.
            var sensorResultFaker = new AutoFaker<SensorResultModel>()
                .RuleFor(_ => _.InitError, c => false)
                .RuleFor(_ => _.Percent, c => 0)
                .RuleFor(_ => _.Errors, c => c.Random.Int(0,10))
                .RuleFor(_ => _.Tests, c => c.Random.Int(0,10));

            var boardResultFaker = new AutoFaker<BoardResultModel>()
                .RuleFor(_ => _.Acc, c => sensorResultFaker.Generate())
                .RuleFor(_ => _.Gyro, c => sensorResultFaker.Generate())
                .RuleFor(_ => _.Mag, c => sensorResultFaker.Generate());

            // Each board rule calls Generate again, so Cb, Le and Re hold different random boards.
            var responseFaker = new AutoFaker<SensorTestResponseModel>()
                .RuleFor(_ => _.Cb, c => boardResultFaker.Generate())
                .RuleFor(_ => _.Le, c => boardResultFaker.Generate())
                .RuleFor(_ => _.Re, c => boardResultFaker.Generate());

       
            // The object initializer sets TestName after the constructor has run with the
            // generated response.
            ViewModel = new TestSensorStep12ResultViewModel(responseFaker.Generate())
            {
                TestName = "Test XYZ"
            };

        }

        public static TestSensorStep12ResultViewModel ViewModel { get; }
    }
}
