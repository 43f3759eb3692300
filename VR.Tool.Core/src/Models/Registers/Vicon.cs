/*
 * Creates the Vicon tracking registers under /Tracking/Vicon: address and body name strings plus
 * the merge flag, each bound to its fixed key.
 */
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers;

public class Vicon : IVicon
{
    public StringRegister Address { get; }

    public StringRegister BodyName { get; }

    public BoolRegister Merge { get; }

    public Vicon(IRegisterFactory registerFactory)
    {
        Address = registerFactory.CreateString("/Tracking/Vicon/address");
        BodyName = registerFactory.CreateString("/Tracking/Vicon/bodyName");
        Merge = registerFactory.CreateBool("/Tracking/Vicon/merge");
    }


}
