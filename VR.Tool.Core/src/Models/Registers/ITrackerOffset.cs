/*
 * Describes a tracker offset as three double positions, X, Y and Z, plus RotationDegreeX,
 * RotationDegreeY and RotationDegreeZ.
 */
namespace VR.Tool.Core.Models.Registers;

public interface ITrackerOffset
{
    IDoubleRegister X { get; }
    IDoubleRegister Y { get; }
    IDoubleRegister Z { get; }
    IDoubleRegister RotationDegreeX { get; }
    IDoubleRegister RotationDegreeY { get; }
    IDoubleRegister RotationDegreeZ { get; }
}
