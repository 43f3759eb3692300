/*
 * Auto exposure registers: an on/off flag plus double EV compensation and speed.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IAutoExposure
{
    public BoolRegister Enabled { get; }
    public IDoubleRegister EvCompensation { get; }
    public IDoubleRegister Speed { get; }
}
