/*
 * Builds a SensorTestResponseViewModel from fake data nested three levels deep: sensor results
 * inside board results inside one response. AutoFaker fills all other members with random values,
 * while the rules below fix the listed fields.
 */
using System;
using AutoBogus;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData
{
    public static class TestSensorResultDesignData
    {
        static TestSensorResultDesignData()
        {
            // Each sensor result has no init error and zero percent, with Errors and Tests drawn
            // at random from 0 to 10 inclusive.
            var sensorResultFaker = new AutoFaker<SensorResultModel>()
                .RuleFor(_ => _.InitError, c => false)
                .RuleFor(_ => _.Percent, c => 0)
                .RuleFor(_ => _.Errors, c => c.Random.Int(0,10))
                .RuleFor(_ => _.Tests, c => c.Random.Int(0,10));

            // Each rule calls Generate separately, so Acc, Gyro and Mag get independent sensor
            // results.
            var boardResultFaker = new AutoFaker<BoardResultModel>()
                .RuleFor(_ => _.Acc, c => sensorResultFaker.Generate())
                .RuleFor(_ => _.Gyro, c => sensorResultFaker.Generate())
                .RuleFor(_ => _.Mag, c => sensorResultFaker.Generate());

            var responseFaker = new AutoFaker<SensorTestResponseModel>()
                .RuleFor(_ => _.Cb, c => boardResultFaker.Generate())
                .RuleFor(_ => _.Le, c => boardResultFaker.Generate())
                .RuleFor(_ => _.Re, c => boardResultFaker.Generate());

       
            ViewModel = new SensorTestResponseViewModel(responseFaker.Generate());
        }
        public static SensorTestResponseViewModel ViewModel { get; }
    }
}
