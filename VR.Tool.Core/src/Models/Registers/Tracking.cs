/*
 * Gathers the tracking-system settings objects passed in and creates the shared registers under
 * /Tracking: ground calibration, local address and the current tracking type. The current type is
 * wrapped in TrackingRegister so that each system can be toggled as a bool.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

internal class Tracking : ITracking
{
	public ILighthouse Lighthouse { get; }

	public IArt Art { get;  }

	public IPolhemus Polhemus { get;  }

	public IVicon Vicon { get;  }

	public IOriginOffset OriginOffset { get;  }

	public IOptitrack OptiTrack { get; }

	public TrackingRegister Current { get; }

	public BoolRegister CalibrateToGround { get; }

	public StringRegister LocalAddress { get; }

	public Tracking(IRegisterFactory registerFactory, ILighthouse lighthouse, IArt art, IPolhemus polhemus, IVicon vicon, IOptitrack optitrack, IOriginOffset originOffset)
	{
		Lighthouse = lighthouse;
		Art = art;
		Polhemus = polhemus;
		OriginOffset = originOffset;
		OptiTrack = optitrack;
		Vicon = vicon;
		CalibrateToGround = registerFactory.CreateBool("/Tracking/calibrateToGround");
		Current = new TrackingRegister(registerFactory.CreateEnum<TrackingType>("/Tracking/current", true));
		LocalAddress = registerFactory.CreateString("/Tracking/localAddress");
	}

}
