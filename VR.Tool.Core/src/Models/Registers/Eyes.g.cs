namespace VR.Tool.Core.Models.Registers
{
    internal class Eyes : IEyes
    {
        public Eyes(IIpd ipd, IEyeTracking eyeTracking)
        {
            Ipd = ipd;
            EyeTracking = eyeTracking;
        }

        public IIpd Ipd { get; }
        public IEyeTracking EyeTracking { get; }
    }
}
