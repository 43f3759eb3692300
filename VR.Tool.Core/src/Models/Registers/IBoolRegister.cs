namespace VR.Tool.Core.Models.Registers;

/// <summary>
/// A register holding a boolean setting.
/// </summary>
public interface IBoolRegister : IRegister<bool>
{
}
