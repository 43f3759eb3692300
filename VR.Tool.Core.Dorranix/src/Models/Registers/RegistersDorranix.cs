/*
 * Extends the shared register set with the hardware button: the eight common groups go to the base
 * Registers, and the injected button is exposed as HwButton.
 */
namespace VR.Tool.Core.Dorranix.Models.Registers;

using VR.Tool.Core.Models.Registers;

public class RegistersDorranix(
  IRendering rendering,
  ITracking tracking,
  IEyes eyes,
  IMr mr,
  IHands hands,
  IDebug debug,
  IVrView vr,
  IOpenVrDriver openVrDriver,
  IHwButton hardwareButton) : Registers(
      rendering,
      tracking,
      eyes,
      mr,
      hands,
      debug,
      vr,
      openVrDriver), IRegistersDorranix
{
    public IHwButton HwButton { get; } = hardwareButton;
}
