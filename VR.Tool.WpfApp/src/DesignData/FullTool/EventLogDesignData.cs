/*
 * Builds an EventLogViewModel once, in the static constructor, from two fixed sample arrays passed
 * to its constructor, and exposes it through a read-only property.
 */
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class EventLogDesignData
{
    static EventLogDesignData()
    {
        // Five events whose timestamp, type suffix and value all run together from 1 to 5.
        var tempEvents = new[]
        {
            new TempEvent { Timestamp = 1, Type = "Type1", Value = 1 },
            new TempEvent { Timestamp = 2, Type = "Type2", Value = 2 },
            new TempEvent { Timestamp = 3, Type = "Type3", Value = 3 },
            new TempEvent { Timestamp = 4, Type = "Type4", Value = 4 },
            new TempEvent { Timestamp = 5, Type = "Type5", Value = 5 }
        };

        // Five adjacent ranges one unit wide, from 1 to 2 up to 5 to 6, with minutes counting from
        // 1 to 5.
        var temperatureRanges = new[]
        {
            new TemperatureRange { RangeFrom = 1, RangeTo = 2, NumMinutes = 1 },
            new TemperatureRange { RangeFrom = 2, RangeTo = 3, NumMinutes = 2 },
            new TemperatureRange { RangeFrom = 3, RangeTo = 4, NumMinutes = 3 },
            new TemperatureRange { RangeFrom = 4, RangeTo = 5, NumMinutes = 4 },
            new TemperatureRange { RangeFrom = 5, RangeTo = 6, NumMinutes = 5 }
        };


        ViewModel = new EventLogViewModel(tempEvents, temperatureRanges);
    }

    public static EventLogViewModel ViewModel { get; }
}
