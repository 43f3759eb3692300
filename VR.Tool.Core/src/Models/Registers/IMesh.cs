/*
 * Mesh registers: a nullable file path, tracking and reprojection flags, a fill group and a
 * tracker serial string, plus double offset, rotation and scale for each of X, Y and Z, nine
 * transform registers in all.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IMesh
{
    public NullableStringRegister FilePath { get; }
    public BoolRegister TrackingEnabled { get; }
    public BoolRegister Reproject { get; }
    public IMeshFill Fill { get; }
    public StringRegister TrackerSerialNumber { get; }
    public IDoubleRegister XOffset { get; }
    public IDoubleRegister XRotation { get; }
    public IDoubleRegister XScale { get; }
    public IDoubleRegister YOffset { get; }
    public IDoubleRegister YRotation { get; }
    public IDoubleRegister YScale { get; }
    public IDoubleRegister ZOffset { get; }
    public IDoubleRegister ZRotation { get; }
    public IDoubleRegister ZScale { get; }
}
