/*
 * Holds four double registers: X, Y, Z and Yaw.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IOriginOffset
{
    IDoubleRegister X { get; }
    IDoubleRegister Y { get; }
    IDoubleRegister Z { get; }
    IDoubleRegister Yaw { get; }
}
