/*
 * Creates the VR view settings registers under /VrView from the factory: eye and resolution enums,
 * an overlay flags set, three bools and two capture path strings.
 */
using VR.Tool.Core.Enums;
using VrViewEyeTypes = VR.Tool.Core.Enums.VrViewEyeTypes;

namespace VR.Tool.Core.Models.Registers;

internal class VrView : IVrView
{
	public EnumRegister<VrViewEyeTypes> Eyes { get; }

	public EnumRegister<VrViewResolutionTypes> Resolution { get; }

	public BoolRegister Wrapping { get; }

	public BoolRegister AlwaysOnTop { get; }

	public BoolRegister OpenOnStart { get; }

	public FlagsRegister<OverlayFlags> Overlays { get; }

	public StringRegister CapturePath { get; }

	public StringRegister CapturePathVideo { get; }

	public VrView(IRegisterFactory registerFactory)
	{
		Eyes = registerFactory.CreateEnum<VrViewEyeTypes>("/VrView/eyes", false);
		// Resolution is stored under the resolutionScale key.
		Resolution = registerFactory.CreateEnum<VrViewResolutionTypes>("/VrView/resolutionScale", false);
		Overlays = registerFactory.CreateFlags<OverlayFlags>("/VrView/overlays");
		Wrapping = registerFactory.CreateBool("/VrView/warping");
		AlwaysOnTop = registerFactory.CreateBool("/VrView/alwaysOnTop");
		// OpenOnStart reads and writes the autoOpen key, so the property name and the key differ.
		OpenOnStart = registerFactory.CreateBool("/VrView/autoOpen");
		CapturePath = registerFactory.CreateString("/VrView/capturePath");
		CapturePathVideo = registerFactory.CreateString("/VrView/capturePathVideo");
	}
}
