/*
 * Plain managed records that converters fill from native callback data: device-closed timestamps,
 * IMU samples with a quaternion rotation, raw IMU readings with gyro and accelero vectors, and
 * protocol messages. All of them are classes, so nested fields such as rotation stay null until
 * they are assigned.
 */
using std;
using System.Diagnostics.CodeAnalysis;

namespace SelmeVik.DevCom
{
    public class DeviceClosedData
    {
        public long timeStamp;
    }
    public class QuaternionF
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }
    public class ImuData
    {
        public uint timeFw;
        public long timeOs;
        public uint seqNum;
        public uint delayUs;

        public QuaternionF rotation;
    }
    public class Vector3F
    {
        public float x;
        public float y;
        public float z;
    }
    public class RawImuData
    {
        public HmdImuSensorPos sensorPos;
        public uint timeFw;
        public long timeOs;
        public Vector3F gyro;
        public Vector3F accelero;
        public float temperature;
        public RawImuDataContentFlags contentFlags;
        public uint seqNum;
    }

    public class ProtocolSubData
    {
        public string message;
    }
}
