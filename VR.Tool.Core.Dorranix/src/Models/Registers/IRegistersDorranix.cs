namespace VR.Tool.Core.Dorranix.Models.Registers;

using VR.Tool.Core.Models.Registers;

/// <summary>
/// Adds the hardware button to the shared register set, so Dorranix code can reach it through one
/// interface.
/// </summary>
public interface IRegistersDorranix : IRegisters
{
  IHwButton HwButton { get; }
}
