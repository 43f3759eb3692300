/*
 * Defines plain data records for module details, streaming modes and frame-time statistics, an
 * abstract IDeviceComms contract for finding, flashing, configuring and streaming from modules,
 * and DeviceCommsSom, which implements that contract. Each override passes its arguments unchanged
 * to a static mr_ method of matching name, calls GC.KeepAlive(this) and returns that method's
 * result. Single-module operations take a devinst integer. The streaming and analysis calls take
 * master and slave devinst values instead, and find_all, stop_streaming, the sample-handle calls
 * and the exposure calls take none. The static helpers at the end route flash, flash_firmware,
 * flash_bitstream, flash_bootloader and boot into mr_flash_internal, differing only in the ram,
 * bootloader and target arguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DeviceComms
{
    /// <summary>
    /// Public-field record with no behaviour; every field starts at its type default, so the
    /// strings and lenses stay null until assigned. The bl_ fields repeat branch, vcs_hash and the
    /// four version_ fields under a separate prefix.
    /// </summary>
    public class MRModuleInfo
    {
        // Fields
        public string bl_branch;
        public string bl_vcs_hash;
        public int bl_version_bugfix;
        public int bl_version_build;
        public int bl_version_major;
        public int bl_version_minor;
        public string branch;
        public int devinst;
        public bool has_bootloader;
        public string hwid;
        public bool is_bootloader;
        public bool is_installed;
        public bool is_isoc;
        public bool is_standalone;
        /// <summary>
        /// Same int type as the lens_id argument that set_lens takes.
        /// </summary>
        public int lens_id;
        public List<string> lenses;
        public bool old_firmware_available;
        public int pid;
        public string problem;
        public string port_info;
        public string sn;
        public bool superspeed;
        public string vcs_hash;
        public int version_bugfix;
        public int version_build;
        public int version_major;
        public int version_minor;
        public int vid;
    }

    /// <summary>
    /// One entry of the list get_streaming_modes returns; width, height, fps and id stay 0 until
    /// filled.
    /// </summary>
    public class MRStreamingMode
    {
        // Fields
        public int fps;
        public int height;
        public int id;
        public int width;
    }

    /// <summary>
    /// analyze_streaming hands back one of these per side through its master and slave out
    /// parameters; cnt is an int count while avg and stddev are doubles.
    /// </summary>
    public class MRFrametimeStatistics
    {
        // Fields
        public double avg;
        public int cnt;
        public double stddev;
    }

    /// <summary>
    /// Abstract contract with no state, fully supplied by DeviceCommsSom. The MarshalAs(U1) markers
    /// describe each bool as a one-byte value when marshaled, and the overrides repeat them.
    /// </summary>
    public abstract class IDeviceComms
    {
        // Methods
        public abstract List<MRModuleInfo> find_all([MarshalAs(UnmanagedType.U1)] bool read_info);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool flash(int devinst, string filename, FlashCallbackDelegate callback);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool flash_firmware(int devinst, string filename, FlashCallbackDelegate callback);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool flash_bitstream(int devinst, string filename, FlashCallbackDelegate callback);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool flash_bootloader(int devinst, string filename, FlashCallbackDelegate callback);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool flash_restore(int devinst, FlashCallbackDelegate callback);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool boot(int devinst, string filename, FlashCallbackDelegate callback);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool erase(int devinst, FlashCallbackDelegate callback);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool erase_bootloader(int devinst, FlashCallbackDelegate callback);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool reset(int devinst);
        public abstract string get_hwid(int devinst);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool set_hwid(int devinst, string hwid);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool set_sn(int devinst, string sn);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool set_isoc(int devinst, [MarshalAs(UnmanagedType.U1)] bool enabled);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool set_standalone(int devinst, [MarshalAs(UnmanagedType.U1)] bool enabled);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool set_lens(int devinst, int lens_id);
        public abstract List<MRStreamingMode> get_streaming_modes(int devinst);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool start_streaming(SampleCallbackDelegate callback, int master_devinst, int slave_devinst, int mode);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool stop_streaming();
        /// <summary>
        /// Any implementation must assign all three out parameters before returning, as C#
        /// requires; error carries text alongside the bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool analyze_streaming(int master_devinst, int slave_devinst, int mode, int timeout, int skip, out MRFrametimeStatistics master, out MRFrametimeStatistics slave, out string error);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool sample_add_reference(IntPtr sample_handle);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool sample_release(IntPtr sample_handle);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool set_exposure(int exposure_time, int gain);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool get_exposure(out int exposure_time, out int gain);
        /// <summary>
        /// The named flash helpers differ only in what they pass here: a target of 1, 2 or 3, and
        /// which of ram or bootloader is true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool flash_internal(int devinst, string filename, FlashCallbackDelegate callback, [MarshalAs(UnmanagedType.U1)] bool ram, [MarshalAs(UnmanagedType.U1)] bool bootloader, int target);
    }

    public partial class DeviceCommsSom : IDeviceComms
    {
        // Fields
        public static FlashCallbackDelegate flash_callback;
        /// <summary>
        /// Like flash_callback above, a static field, so one value is shared by every
        /// DeviceCommsSom instance rather than held per object.
        /// </summary>
        public static SampleCallbackDelegate sample_callback;

        // Methods
        public override List<MRModuleInfo> find_all([MarshalAs(UnmanagedType.U1)] bool read_info)
        {
            // GC.KeepAlive(this) keeps this instance reachable until the static call has returned,
            // so it cannot be collected or finalized while that call runs even though the call
            // never touches this; every override below repeats these three steps.
            List<MRModuleInfo> local = mr_find_all(read_info);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool flash(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // Reaches mr_flash below, which calls mr_flash_internal with ram false, bootloader
            // false and target 3.
            bool local = mr_flash(devinst, filename, callback);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool flash_firmware(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // Same path as flash, but the target passed on is 1.
            bool local = mr_flash_firmware(devinst, filename, callback);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool flash_bitstream(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // Same path as flash, but the target passed on is 2.
            bool local = mr_flash_bitstream(devinst, filename, callback);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool flash_bootloader(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // Same as flash except bootloader is true; target stays 3.
            bool local = mr_flash_bootloader(devinst, filename, callback);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool flash_restore(int devinst, FlashCallbackDelegate callback)
        {
            // Takes no filename, unlike the other flash calls, and goes to its own static method
            // rather than through the mr_flash_internal helpers.
            bool local = mr_flash_restore(devinst, callback);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool boot(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // Same as flash except ram is true; target stays 3.
            bool local = mr_boot(devinst, filename, callback);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool erase(int devinst, FlashCallbackDelegate callback)
        {
            // Like flash_restore, passes only devinst and the callback.
            bool local = mr_erase(devinst, callback);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool erase_bootloader(int devinst, FlashCallbackDelegate callback)
        {
            bool local = mr_erase_bootloader(devinst, callback);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool reset(int devinst)
        {
            bool local = mr_reset(devinst);
            GC.KeepAlive(this);
            return local;
        }

        public override string get_hwid(int devinst)
        {
            // Returns whatever string mr_get_hwid yields; set_hwid below writes through a separate
            // static call.
            string local = mr_get_hwid(devinst);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool set_hwid(int devinst, string hwid)
        {
            bool local = mr_set_hwid(devinst, hwid);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool set_sn(int devinst, string sn)
        {
            bool local = mr_set_sn(devinst, sn);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool set_isoc(int devinst, [MarshalAs(UnmanagedType.U1)] bool enabled)
        {
            bool local = mr_set_isoc(devinst, enabled);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool set_standalone(int devinst, [MarshalAs(UnmanagedType.U1)] bool enabled)
        {
            bool local = mr_set_standalone(devinst, enabled);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool set_lens(int devinst, int lens_id)
        {
            bool local = mr_set_lens(devinst, lens_id);
            GC.KeepAlive(this);
            return local;
        }

        public override List<MRStreamingMode> get_streaming_modes(int devinst)
        {
            List<MRStreamingMode> local = mr_get_streaming_modes(devinst);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool start_streaming(SampleCallbackDelegate callback, int master_devinst, int slave_devinst, int mode)
        {
            // The callback is handed on as is. stop_streaming takes no devinst, so it cannot name
            // which master and slave pair to stop.
            bool local = mr_start_streaming(callback, master_devinst, slave_devinst, mode);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool stop_streaming()
        {
            bool local = mr_stop_streaming();
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool analyze_streaming(int master_devinst, int slave_devinst, int mode, int timeout, int skip, out MRFrametimeStatistics master, out MRFrametimeStatistics slave, out string error)
        {
            // The out arguments pass straight through, so master, slave and error hold exactly
            // what mr_analyze_streaming assigned.
            bool local = mr_analyze_streaming(master_devinst, slave_devinst, mode, timeout, skip, out master, out slave, out error);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool sample_add_reference(IntPtr sample_handle)
        {
            // The raw IntPtr handle is forwarded unchanged; sample_release takes the same kind of
            // handle.
            bool local = mr_sample_add_reference(sample_handle);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool sample_release(IntPtr sample_handle)
        {
            bool local = mr_sample_release(sample_handle);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool set_exposure(int exposure_time, int gain)
        {
            // exposure_time and gain are passed as given, with no range check at this level.
            bool local = mr_set_exposure(exposure_time, gain);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool get_exposure(out int exposure_time, out int gain)
        {
            // Both out values come straight from mr_get_exposure.
            bool local = mr_get_exposure(out exposure_time, out gain);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool flash_internal(int devinst, string filename, FlashCallbackDelegate callback, [MarshalAs(UnmanagedType.U1)] bool ram, [MarshalAs(UnmanagedType.U1)] bool bootloader, int target)
        {
            // Instance form of mr_flash_internal with every argument exposed, so callers can pick
            // combinations the named helpers never pass, such as ram and bootloader both true.
            bool local = mr_flash_internal(devinst, filename, callback, ram, bootloader, target);
            GC.KeepAlive(this);
            return local;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool mr_flash(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // Target 3 with both flags false; flash_bootloader and boot keep target 3 and flip one
            // flag each.
            return mr_flash_internal(devinst, filename, callback, false, false, 3);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool mr_flash_firmware(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // Only the target differs from mr_flash: 1 instead of 3.
            return mr_flash_internal(devinst, filename, callback, false, false, 1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool mr_flash_bitstream(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // Only the target differs from mr_flash: 2 instead of 3.
            return mr_flash_internal(devinst, filename, callback, false, false, 2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool mr_flash_bootloader(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // bootloader true, ram false, target 3.
            return mr_flash_internal(devinst, filename, callback, false, true, 3);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool mr_boot(int devinst, string filename, FlashCallbackDelegate callback)
        {
            // ram true, bootloader false, target 3, so a boot request goes through the same
            // routine as the writes and is told apart only by the ram flag.
            return mr_flash_internal(devinst, filename, callback, true, false, 3);
        }
    }
}
