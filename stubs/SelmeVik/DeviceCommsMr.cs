// Stand-in for the MR camera libraries (the Som/Dorranix mr_* comms and the Elletor DeviceCommsDll) that
// SelmeVik's DeviceComms classes call. No MR camera is attached here: enumeration finds no module, and every
// call on a module fails.
using System;
using System.Collections.Generic;

namespace DeviceComms
{
    public partial class DeviceCommsSom
    {
        public static List<MRModuleInfo> mr_find_all(bool read_info) => new List<MRModuleInfo>();
        public static bool mr_flash_internal(int devinst, string filename, FlashCallbackDelegate callback, bool ram, bool bootloader, int target) => false;
        public static bool mr_flash_restore(int devinst, FlashCallbackDelegate callback) => false;
        public static bool mr_erase(int devinst, FlashCallbackDelegate callback) => false;
        public static bool mr_erase_bootloader(int devinst, FlashCallbackDelegate callback) => false;
        public static bool mr_reset(int devinst) => false;
        public static string mr_get_hwid(int devinst) => null;
        public static bool mr_set_hwid(int devinst, string hwid) => false;
        public static bool mr_set_sn(int devinst, string sn) => false;
        public static bool mr_set_isoc(int devinst, bool enabled) => false;
        public static bool mr_set_standalone(int devinst, bool enabled) => false;
        public static bool mr_set_lens(int devinst, int lens_id) => false;
        public static List<MRStreamingMode> mr_get_streaming_modes(int devinst) => new List<MRStreamingMode>();
        public static bool mr_start_streaming(SampleCallbackDelegate callback, int master_devinst, int slave_devinst, int mode) => false;
        public static bool mr_stop_streaming() => false;
        public static bool mr_sample_add_reference(IntPtr sample_handle) => false;
        public static bool mr_sample_release(IntPtr sample_handle) => false;
        public static bool mr_set_exposure(int exposure_time, int gain) => false;

        public static bool mr_analyze_streaming(int master_devinst, int slave_devinst, int mode, int timeout, int skip, out MRFrametimeStatistics master, out MRFrametimeStatistics slave, out string error)
        {
            master = null;
            slave = null;
            error = "No MR camera connected.";
            return false;
        }

        public static bool mr_get_exposure(out int exposure_time, out int gain)
        {
            exposure_time = 0;
            gain = 0;
            return false;
        }
    }

    /// <summary>
    /// The Elletor MR camera comms; flash progress of the native library arrives through flash_callback.
    /// </summary>
    public class DeviceCommsElletor : IDeviceComms
    {
        public static FlashCallbackDelegate flash_callback;

        public override List<MRModuleInfo> find_all(bool read_info) => DeviceCommsSom.mr_find_all(read_info);
        public override bool flash(int devinst, string filename, FlashCallbackDelegate callback) => false;
        public override bool flash_firmware(int devinst, string filename, FlashCallbackDelegate callback) => false;
        public override bool flash_bitstream(int devinst, string filename, FlashCallbackDelegate callback) => false;
        public override bool flash_bootloader(int devinst, string filename, FlashCallbackDelegate callback) => false;
        public override bool flash_restore(int devinst, FlashCallbackDelegate callback) => false;
        public override bool boot(int devinst, string filename, FlashCallbackDelegate callback) => false;
        public override bool erase(int devinst, FlashCallbackDelegate callback) => false;
        public override bool erase_bootloader(int devinst, FlashCallbackDelegate callback) => false;
        public override bool reset(int devinst) => false;
        public override string get_hwid(int devinst) => null;
        public override bool set_hwid(int devinst, string hwid) => false;
        public override bool set_sn(int devinst, string sn) => false;
        public override bool set_isoc(int devinst, bool enabled) => false;
        public override bool set_standalone(int devinst, bool enabled) => false;
        public override bool set_lens(int devinst, int lens_id) => false;
        public override List<MRStreamingMode> get_streaming_modes(int devinst) => new List<MRStreamingMode>();
        public override bool start_streaming(SampleCallbackDelegate callback, int master_devinst, int slave_devinst, int mode) => false;
        public override bool stop_streaming() => false;
        public override bool analyze_streaming(int master_devinst, int slave_devinst, int mode, int timeout, int skip, out MRFrametimeStatistics master, out MRFrametimeStatistics slave, out string error)
            => DeviceCommsSom.mr_analyze_streaming(master_devinst, slave_devinst, mode, timeout, skip, out master, out slave, out error);
        public override bool sample_add_reference(IntPtr sample_handle) => false;
        public override bool sample_release(IntPtr sample_handle) => false;
        public override bool set_exposure(int exposure_time, int gain) => false;
        public override bool get_exposure(out int exposure_time, out int gain) => DeviceCommsSom.mr_get_exposure(out exposure_time, out gain);
        public override bool flash_internal(int devinst, string filename, FlashCallbackDelegate callback, bool ram, bool bootloader, int target) => false;
    }
}

internal partial class Module1
{
    internal static void PrepareSomComms() { }
    internal static void PrepareElletorComms() { }
}
