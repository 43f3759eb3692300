// Stand-in for the vendor's vrglhWrapper (C++/CLI over vrglh.dll, the lighthouse library): it reports
// no base stations.
namespace vrglhWrapper
{
    public enum ELLETOR_DEVICE_TYPE
    {
        // Base stations come after the headset, controller, tracker and clip-on types (0-4).
        ELLETOR_BASESTATION_SAGE1 = 5
    }

    public class ElletorLH
    {
        public struct DeviceInfo
        {
            public ELLETOR_DEVICE_TYPE DeviceType;
            public string Serial;
        }

        public DeviceInfo[] DeviceInfos { get; } = new DeviceInfo[0];

        public void Init()
        {
        }

        public void Destroy()
        {
        }
    }
}
