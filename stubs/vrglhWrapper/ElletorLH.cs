// Stand-in for the vendor's vrglhWrapper (C++/CLI over vrglh.dll, the lighthouse library): it reports
// the base stations whose serials VRGLH_BASESTATIONS names (comma-separated), and none otherwise.
using System;
using System.Linq;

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

        public DeviceInfo[] DeviceInfos { get; private set; } = new DeviceInfo[0];

        public void Init()
        {
            string serials = Environment.GetEnvironmentVariable("VRGLH_BASESTATIONS") ?? "";
            DeviceInfos = serials.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(serial => new DeviceInfo { DeviceType = ELLETOR_DEVICE_TYPE.ELLETOR_BASESTATION_SAGE1, Serial = serial })
                .ToArray();
        }

        public void Destroy()
        {
            DeviceInfos = new DeviceInfo[0];
        }
    }
}
