/*
 * Builds a LighthouseSettingsViewModel over a chain of Moq mocks, so
 * Tracking.Lighthouse.MotionCancellation resolves to stub registers and no device is needed. The
 * enabled register always reads true, while the serial register returns whatever string was last
 * assigned to it.
 */
using Moq;
using VR.Tool.Core.Models.Registers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class LighthouseSettingsDesignData
{
    static LighthouseSettingsDesignData()
    {
        // The setter setup accepts any bool but stores nothing, so Value still reads true after a
        // write.
        var enabled = new Mock<IBoolRegister>();
        enabled.SetupGet(_ => _.Value).Returns(true);
        enabled.SetupSet((c) => c.Value = It.IsAny<bool>());

        // The getter and setter lambdas below both capture this local, so a written serial is read
        // back; it starts empty.
        string mocaTrackerSerial = string.Empty;
        var mocaTrackerSerialRegister = new Mock<IStringRegister>();
        mocaTrackerSerialRegister.SetupGet(_ => _.Value).Returns(() => mocaTrackerSerial);
        mocaTrackerSerialRegister.SetupSet((c) => c.Value = It.IsAny<string>()).Callback<string>((c) => { mocaTrackerSerial = c; });

        var motionCancellation = new Mock<IMotionCancellation>();
        motionCancellation.SetupGet(_ => _.Enabled).Returns(enabled.Object);
        motionCancellation.SetupGet(_ => _.MocaTrackerSerial).Returns(mocaTrackerSerialRegister.Object);


        var lighthouse = new Mock<ILighthouse>();
        lighthouse.SetupGet(_ => _.MotionCancellation).Returns(motionCancellation.Object);
        var tracking = new Mock<ITracking>();
        tracking.SetupGet(_ => _.Lighthouse).Returns(lighthouse.Object);

        var registers = new Mock<IRegisters>();
        registers.SetupGet(_ => _.Tracking).Returns(tracking.Object);

        var systemService = new Mock<VR.Tool.Core.Interfaces.ISystemService>();

        ViewModel = new LighthouseSettingsViewModel(registers.Object, systemService.Object, null!);
    }

    public static LighthouseSettingsViewModel ViewModel { get; }
}
