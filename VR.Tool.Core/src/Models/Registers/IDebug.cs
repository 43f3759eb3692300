/*
 * Holds one bool register for a graphics init setting.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IDebug
{
    public BoolRegister InitGfxHotfix { get; }
}
