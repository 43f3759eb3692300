/*
 * Builds a Moq mock of IDisplayDetector that is filled with Bogus random data for tests and
 * design-time use. The direct-mode capability is picked again on every call. Toggling direct mode
 * raises DirectModeChanged with the new flag. The display location always comes out as zero. The
 * EDID pairs are generated once, when the mock is set up.
 */
using System;
using System.Linq;
using Bogus;
using Moq;
using VR.Tool.Core.Enums.Display;
using VR.Tool.Core.Models;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DisplayDetectorModels;
using VR.Tool.WpfApp.Constants;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Models;
using VR.Tool.WpfApp.Models.Logs;
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.Strategies;
using VR.Tool.WpfApp.ViewModels.FullTool;
using WindowsDisplayAPI;

namespace VR.Tool.WpfApp.Helpers;

public static class DisplayDetectorMockHelper
{
	/// <summary>
	/// Moq's Callback cannot take an Action with out parameters, so this delegate type matches the
	/// signature of GetVRGDisplayLocation.
	/// </summary>
	private delegate void GetVRGDisplayLocationDelegatge(long sn, out double x, out double y);

	public static Mock<IDisplayDetector> Create_IDisplayDetector_WithRandomDirectModeCapability_With_IEnumerableFirmwareInstallationProvider(Bogus.Faker faker)
	{
		Mock<IDisplayDetector> service = new Mock<IDisplayDetector>();

		// Captured by the toggle callback. It starts random and holds the last value passed to
		// ToggleDisplayDirectMode.
		bool directMode = faker.Random.Bool();

		// Returns takes a lambda here, so each call picks a fresh random capability.
		service.Setup(x => x.GetDisplayDirectModeCapability())
			   .Returns(() => faker.PickRandom<DirectModeCapability>());

		service.Setup(x => x.ToggleDisplayDirectMode(It.IsAny<bool>()))
			   .Callback<bool>(enable =>
			   {
				   directMode = enable;
				   service.Raise(d => d.DirectModeChanged += null, service, new ValueChangedEventArgs<bool>(directMode));
			   });

		// Sets both out values to default, so every serial number maps to location (0, 0).
		GetVRGDisplayLocationDelegatge handler = (long s, out double x, out double y) =>
		{
			x = default;
			y = default;
		};

		service.Setup(x => x.GetVRGDisplayLocation(It.IsAny<long>(), out It.Ref<double>.IsAny, out It.Ref<double>.IsAny))
			   .Callback(handler!);

		// This array is built once, when Returns runs, so every call gets the same 1 to 4 pairs,
		// each with a random word as its name and 256 random bytes.
		service.Setup(x => x.GetDisplaysEdidNameBinaryDataPairs())
			   .Returns(faker.Make(faker.Random.Int(1, 4), x => new EdidNameBinaryDataPair(faker.Lorem.Word(), faker.Random.Bytes(256))).ToArray());

		return service;
	}
}
