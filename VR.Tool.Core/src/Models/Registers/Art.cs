/*
 * Builds four registers under /Tracking/DTrack through the factory: an axes enum created with
 * false as its last argument, integer registers for id and port, and a merge flag.
 */
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Core.Models.Registers;

public class Art : IArt
{
    public Art(IRegisterFactory registerFactory)
    {
        Axes = registerFactory.CreateEnum<TrackingArtAxes>("/Tracking/DTrack/axes", false);
        Body = registerFactory.CreateInteger("/Tracking/DTrack/id");
        Port = registerFactory.CreateInteger("/Tracking/DTrack/port");
        Merge = registerFactory.CreateBool("/Tracking/DTrack/merge");
    }

    public EnumRegister<TrackingArtAxes> Axes { get; }
    public IIntegerRegister Body { get; }
    public IIntegerRegister Port { get; }
    public BoolRegister Merge { get; }
}
