namespace VR.Tool.Core.Models.Registers;

/// <summary>
/// A register holding a text setting.
/// </summary>
public interface IStringRegister : IRegister<string>
{
}
