/*
 * Binds auto-exposure settings under /Mr/exposure/autoExposure: an enabled flag, plus double
 * registers for EV compensation and speed, each created with 1 as the second argument.
 */
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Core.Models.Registers;

public class AutoExposure : IAutoExposure
{
    public AutoExposure(IRegisterFactory registerFactory)
    {
        Enabled = registerFactory.CreateBool("/Mr/exposure/autoExposure/enabled");
        EvCompensation = registerFactory.CreateDouble("/Mr/exposure/autoExposure/evCompensation", 1);
        Speed = registerFactory.CreateDouble("/Mr/exposure/autoExposure/speed", 1);
    }

    public BoolRegister Enabled { get; }
    public IDoubleRegister EvCompensation { get; }
    public IDoubleRegister Speed { get; }
}
