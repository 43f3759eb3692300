/*
 * Wraps the native lighthouse library. Init reads the device count, initialises the library, and
 * builds one DeviceInfo per device from native buffers holding serial numbers, device type bytes
 * and connected sensor indices. PollSensors reads 32 integer hit counts into a native buffer that
 * Init allocates, so Init must run first. Destroy frees that buffer and the library.
 */
using VR.Tool.Common.Attributes;
using VR.Tool.Core.Enums.Lighthouse;
using VR.Tool.Core.Exceptions;
using VR.Tool.Core.Interop;
using VR.Tool.Core.Models.Lighthouse;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace VR.Tool.Core.Services.Lighthouse;

[InfinitusTool]
public class LighthouseAPIWrapper : ILighthouseAPIWrapper
{
    public List<DeviceInfo> DeviceInfos { get; } = [];
    public byte DeviceCount { get; private set; }
    private IntPtr _sensorData = 0;


    public LighthouseAPIWrapper()
    {
    }

    public void Init()
    {
        // Four-byte native int, zeroed, into which the first VRGlhGetDeviceInfo call writes the
        // device count.
        var n = Marshal.AllocHGlobal(4);
        Marshal.Copy(new int[] {0}, 0, n, 1);
        VRGlhInteraction.VRGlhGetDeviceInfo(n, 0, 0);

        var managedNum = new int[1];
        Marshal.Copy(n, managedNum, 0, 1);
        // The count is stored as a byte; the int in managedNum sizes every buffer below.
        DeviceCount = (byte)managedNum[0];

        var result = VRGlhInteraction.VRGlhInit();
        // A nonzero result throws after freeing the count buffer.
        if (result != 0)
        {
            Marshal.FreeHGlobal(n);
            throw new VRGlhException($"Expected {nameof(VRGlhInteraction.VRGlhInit)} returning code 0, but recieved {result}");
        }

        // Sixteen bytes of ASCII serial number per device; sensorIds holds one type byte per
        // device.
        var allSensorsData = Marshal.AllocHGlobal(16 * managedNum[0]);

        var sensorIds = Marshal.AllocHGlobal(managedNum[0]);
        VRGlhInteraction.VRGlhGetDeviceInfo(n, allSensorsData, sensorIds);
        var managedSensorIds = new byte[managedNum[0]];
        Marshal.Copy(sensorIds, managedSensorIds, 0, managedNum[0]);

        Marshal.FreeHGlobal(n);
        Marshal.FreeHGlobal(sensorIds);


        var sensorSn = Marshal.AllocHGlobal(32);

        var managedSensorSerialNumber = new byte[32];
        var managedAllSensorsData = new byte[16 * managedNum[0]];
        Marshal.Copy(allSensorsData, managedAllSensorsData, 0, 16 * managedNum[0]);

        for (var i = 0; i < managedNum[0]; i++)
        {
            VRGlhInteraction.VRGlhGetConnectedSensors(i, sensorSn);
            Marshal.Copy(sensorSn, managedSensorSerialNumber, 0, 32);
            var di = new DeviceInfo();
            var builder = new List<int>();
            di.SensorsStatus = new bool[32];
            for (var j = 0; j < 32; j++)
            {
                // Each of the 32 bytes is a sensor index, with 0xFF marking an empty slot; bytes
                // 0, 1, 5, 0xFF... give SensorsMap [0, 1, 5] and set those three SensorsStatus
                // entries true.
                if (managedSensorSerialNumber[j] != 0xFF)
                {
                    builder.Add(managedSensorSerialNumber[j]);
                }
            }

            di.SensorsMap = builder.ToArray();

            for (var k = 0; k < di.SensorsMap.Length; k++)
            {
                di.SensorsStatus[di.SensorsMap[k]] = true;
            }

            var stringAll = Encoding.ASCII.GetString(managedAllSensorsData);
            var serialChunk = stringAll.Substring(i * 16, 16);
            var terminatorIndex = serialChunk.IndexOf('\0');
            // The serial is the device's 16-byte slot cut at its first NUL, or all 16 characters
            // when there is none.
            di.SerialNumber = terminatorIndex >= 0 ? serialChunk[..terminatorIndex] : serialChunk;
            di.DeviceType = (EDeviceType)managedSensorIds[i];
            DeviceInfos.Add(di);
        }

        Marshal.FreeHGlobal(allSensorsData);
        Marshal.FreeHGlobal(sensorSn);

        // 128 bytes hold the 32 four-byte hit counts that PollSensors copies out.
        _sensorData = Marshal.AllocHGlobal(128);
    }

    public void PollSensors(int id, out int[] sensors_hits)
    {
        sensors_hits = new int[32];

        var result = VRGlhInteraction.VRGlhPollSensors(id, _sensorData);
        if (result != 0)
        {
            throw new VRGlhException($"Expected {nameof(VRGlhInteraction.VRGlhPollSensors)} returning code 0, but recieved {result}");
        }

        Marshal.Copy(_sensorData, sensors_hits, 0, 32);

    }

    public void Destroy()
    {
        // Freed only if Init got far enough to allocate it.
        if (_sensorData != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(_sensorData);
        }

        VRGlhInteraction.VRGlhFree();
    }
}
