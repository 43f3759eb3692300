namespace VR.Tool.Core.Models.Registers
{
    public class Registers : IRegisters
    {
        public Registers(
            IRendering rendering,
            ITracking tracking,
            IEyes eyes,
            IMr mr,
            IHands hands,
            IDebug debug,
            IVrView vr,
            IOpenVrDriver openVrDriver)
        {
            Rendering = rendering;
            Tracking = tracking;
            Eyes = eyes;
            Mr = mr;
            Hands = hands;
            Debug = debug;
            VrView = vr;
            OpenVrDriver = openVrDriver;
        }

        public IDebug Debug { get; }
        public IRendering Rendering { get; }
        public ITracking Tracking { get; }
        public IEyes Eyes { get; }
        public IMr Mr { get; }
        public IHands Hands { get; }
        public IVrView VrView { get; }
        public IOpenVrDriver OpenVrDriver { get; }
    }
}
