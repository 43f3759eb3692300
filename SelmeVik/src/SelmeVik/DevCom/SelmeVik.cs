/*
 * Finds a stereo camera pair among the modules that a device-comms layer reports, decides which
 * module is master and which is slave, and runs streaming tests, resets and firmware updates
 * against them. The constructor calls ReadDeviceInfo, which fills the module list, master, slave
 * and connection flag that the other MrDevice methods read. WaitForDeviceConnection and
 * UpdateFirmware call it again to refresh that state. TestStreamingConnection streams from both
 * modules in the highest-scoring mode and grades their frame timing against tolerances, giving a
 * pass/fail report. IServiceBridge.Get hands out one process-wide ServiceBridge stored in
 * MainInstance, which exposes service interfaces and frees its native instance block on Dispose.
 */
using System;
using System.Collections.Generic;

namespace SelmeVik.DevCom
{
    internal class MrDevice : IMrDevice
    {
        private MrDeviceDesc _deviceDesc;
        private DeviceComms.IDeviceComms _deviceComms;
        private List<DeviceComms.MRModuleInfo> _moduleList;
        private DeviceComms.MRModuleInfo _masterModule;
        private DeviceComms.MRModuleInfo _slaveModule;
        private bool _isConnected;
        private bool _isSlaveDeviceVisible;
        /// <summary>
        /// Length of the streaming test in milliseconds; it is both the analysis duration passed to
        /// analyze_streaming and the basis of the expected frame count.
        /// </summary>
        private int _connectionTestDurationMs = 10000;
        /// <summary>
        /// The three tolerances are fractions of a reference value: stddev and average of the frame
        /// time, and the expected frame count. At 60 fps they come to about 0.333 ms, 0.083 ms and
        /// 16 frames.
        /// </summary>
        private double _connectionTestStddevTolerance = 0.02;
        private double _connectionTestFrametimeTolerance = 0.005;
        private double _connectionTestFrameCountTolerance = 0.03;

        public MrDevice(MrDeviceDesc deviceDesc, DeviceComms.IDeviceComms deviceComms)
        {
            _deviceDesc = deviceDesc;
            _deviceComms = deviceComms;
            _moduleList = null;
            _masterModule = null;
            _slaveModule = null;
            _isConnected = false;
            _isSlaveDeviceVisible = false;
            // State is read at once, so the accessors reflect the modules present when the object
            // is built.
            ReadDeviceInfo();
        }

        public virtual bool ReadDeviceInfo()
        {
            List<DeviceComms.MRModuleInfo> allModules = null;
            List<DeviceComms.MRModuleInfo> filteredModules = null;

            allModules = _deviceComms.find_all(true);
            filteredModules = new List<DeviceComms.MRModuleInfo>();

            // Modules rejected by ShouldIgnoreModule are dropped here, and the order of the
            // remaining modules decides the master and slave candidates below.
            foreach (var mod in allModules.ToArray()) {
                if (!ShouldIgnoreModule(mod)) {
                    filteredModules.Add(mod);
                }
            }

            DeviceComms.MRModuleInfo[] modules = filteredModules.ToArray();
            int modulesCount = modules.Length;
            // The first two filtered modules are the candidates in enumeration order. Any count
            // other than two, or one module in its bootloader, leaves the device disconnected.
            DeviceComms.MRModuleInfo master = (modulesCount > 0 ? modules[0] : null);
            DeviceComms.MRModuleInfo slave = (modulesCount > 1 ? modules[1] : null);

            if (modulesCount > 0) {
                // The VID comes from the first filtered module even when the count later leads to
                // the disconnected branch.
                _deviceDesc.SetVid((MrDeviceVidType)master.vid);
            }

            const bool isStub = true;
            bool is2cameraMode = (modulesCount == 2 && master.superspeed && slave.superspeed);
            if( modulesCount == 2 && (isStub || is2cameraMode) ) {
                // Enumeration order is kept when either candidate's PID matches its expected role,
                // and otherwise the two are swapped. For example, if modules[0] lacks the master
                // PID and modules[1] lacks the slave PID, modules[1] becomes master.
                if( master.pid == _deviceDesc.GetPID(true) || slave.pid == _deviceDesc.GetPID(false) ) {
                    _masterModule = master;
                    _slaveModule = slave;
                } else {
                    _masterModule = slave;
                    _slaveModule = master;
                }

                // The two modules count as identical only when firmware string (or problem text),
                // lens id, hardware id and serial number all match. Only then does
                // _isSlaveDeviceVisible become false.
                string slaveVersion = GetFirmwareVersion(slave);
                bool masterSlaveEquals = GetFirmwareVersion(master) == slaveVersion
                                         && master.lens_id == slave.lens_id 
                                         && master.hwid == slave.hwid
                                         && master.sn == slave.sn;
                _isSlaveDeviceVisible = !masterSlaveEquals;
                _isConnected = true;
            }else if (modulesCount == 1 && master.is_bootloader) {
                _masterModule = master;
                _slaveModule = null;
                _isSlaveDeviceVisible = false;
                _isConnected = true;
            }else {
                _masterModule = null;
                _slaveModule = null;
                _isConnected = false;
            }

            // The list holds every filtered module, so ModulesCount can exceed two while
            // IsConnected is false.
            _moduleList = filteredModules;
            return _isConnected;
        }

        public virtual List<DeviceComms.MRModuleInfo> ModuleInfoList()
        {
            return _moduleList;
        }

        public virtual DeviceComms.MRModuleInfo MasterModuleInfo()
        {
            return _masterModule;
        }

        public virtual DeviceComms.MRModuleInfo SlaveModuleInfo()
        {
            return _slaveModule;
        }

        public virtual int ModulesCount()
        {
            try {
                return _moduleList.Count;
            } finally {
                GC.KeepAlive(this);
            }
        }

        public virtual bool IsConnected()
        {
            return _isConnected;
        }

        public virtual MrStreamingConnectionInfo TestStreamingConnection()
        {
            string cmd = null;
            string info = null;
            string rval = null;
            MrStreamingConnectionInfo conInfo = new MrStreamingConnectionInfo();
            // A full pair is required. With a bootloader-only module, the result is returned as
            // newly constructed.
            if (_masterModule == null || _slaveModule == null) {
                return conInfo;
            }

            // Modes come from the master only, and the chosen index is passed once, together with
            // both modules, to analyze_streaming.
            List<DeviceComms.MRStreamingMode> streamingModes = _deviceComms.get_streaming_modes(_masterModule.devinst);

            if (streamingModes == null || streamingModes.Count == 0) {
                try {
                    return conInfo;
                } finally {
                    GC.KeepAlive(this);
                }
            }
            int streamingModeIdx = 0;
            DeviceComms.MRStreamingMode bestStreamingMode = null;
            double bestPixelsPerSecond = 0;

            foreach (var mode in streamingModes.ToArray()) {
                // Frame rate is weighted twice: 1280x720 at 60 fps scores 55,296,000, while
                // 640x480 at 90 fps scores 41,472,000. Because the comparison is strict, a tie
                // keeps the earlier mode.
                double pixelsPerSecond = mode.width * mode.height * mode.fps * (mode.fps / 60.0);
                if (bestStreamingMode == null || pixelsPerSecond > bestPixelsPerSecond) {
                    bestStreamingMode = mode;
                    bestPixelsPerSecond = pixelsPerSecond;
                    // The position within streamingModes is what analyze_streaming receives, not
                    // the mode object.
                    streamingModeIdx = (int)streamingModes.IndexOf(mode);
                }
            }
            if (bestStreamingMode == null) {
                try {
                    return conInfo;
                } finally {
                    GC.KeepAlive(this);
                }
            }

            DeviceComms.MRFrametimeStatistics leftStats = null;
            DeviceComms.MRFrametimeStatistics rightStats = null;
            cmd = null;
            // leftStats describes the master and rightStats the slave. The returned cmd text is
            // placed at the top of the detail section.
            _deviceComms.analyze_streaming(_masterModule.devinst, _slaveModule.devinst, streamingModeIdx, _connectionTestDurationMs, bestStreamingMode.fps, out leftStats, out rightStats, out cmd);
            info = ("Left camera port ID: " + _masterModule.port_info + ", right camera port ID: " + _slaveModule.port_info + "\n" + cmd);

            double refFrametime = 1000.0 / bestStreamingMode.fps;
            // Expected frames drop one second's worth and then 1%. With 10000 ms at 60 fps, the
            // frame time is 16.667 ms, 10000/16.667 = 600, 600 − 60 = 540, and 540 × 0.99 = 534.6
            // before Module1.floor.
            double refFrameCount = Module1.floor((_connectionTestDurationMs / refFrametime - bestStreamingMode.fps) * 0.99);
            double frametimeStddevTolerance = refFrametime * _connectionTestStddevTolerance;
            double frametimeAvgTolerance = refFrametime * _connectionTestFrametimeTolerance;
            double frameCountTolerance = refFrameCount * _connectionTestFrameCountTolerance;
            // Each metric is scaled so that 1 equals its tolerance. Stddev is taken as is, while
            // average and count are deviations from the reference. An average of 16.70 ms against
            // 16.667 ms gives 0.033/0.083 ≈ 0.4.
            double masterStddev = leftStats.stddev / frametimeStddevTolerance;
            double masterAvg = (leftStats.avg - refFrametime) / frametimeAvgTolerance;
            double masterCount = (leftStats.cnt - refFrameCount) / frameCountTolerance;
            double slaveStddev = rightStats.stddev / frametimeStddevTolerance;
            double slaveAvg = (rightStats.avg - refFrametime) / frametimeAvgTolerance;
            double slaveCount = (rightStats.cnt - refFrameCount) / frameCountTolerance;
            // A port fails when any of its three ratios gives a Module1.abs result above 1, and
            // the whole test fails if either port fails.
            bool isMasterStatsInvalid = (Module1.abs(masterAvg) > 1 || Module1.abs(masterStddev) > 1 || Module1.abs(masterCount) > 1);
            bool isSlaveStatsInvalid = (Module1.abs(slaveAvg) > 1 || Module1.abs(slaveStddev) > 1 || Module1.abs(slaveCount) > 1);
            bool hasInvalidStats = (isMasterStatsInvalid || isSlaveStatsInvalid);

            info += "HWID: " + _masterModule.hwid + "\n";
            info += ("Test mode: " + bestStreamingMode.width + "x" + bestStreamingMode.height + "@" + bestStreamingMode.fps + "\n");
            info += ("Reference: " + refFrametime + " avg ms, 0 stddev, " + refFrameCount + " frames\n");
            info += ("Tolerance: " + frametimeAvgTolerance + " avg ms, " + frametimeStddevTolerance + " stddev, " + frameCountTolerance + " frames\n");
            // Shares of tolerance are the ratio times 100, so a ratio of 0.4 prints as 40.
            info += ("Left: " + leftStats.avg + " avg ms (" + masterAvg * 100 + "% of tol.), " + leftStats.stddev + " stddev (" + masterStddev * 100 + "% of tol.), " + leftStats.cnt + " frames (" + masterCount * 100 + "% of tol.)\n");
            info += ("Right: " + rightStats.avg + " avg ms (" + slaveAvg * 100 + "% of tol.), " + rightStats.stddev + " stddev (" + slaveStddev * 100 + "% of tol.), " + rightStats.cnt + " frames (" + slaveCount * 100 + "% of tol.)\n");

            // The report lists the overall verdict first, then one line per port, then the detail
            // text built above.
            rval = ("Connection test " + (hasInvalidStats ? "failed" : "successful") + ".\n");
            rval += ("Port " + _masterModule.port_info + " (left camera) " + (isMasterStatsInvalid ? "is NOT OK" : "is OK") + ".\n");
            rval += ("Port " + _slaveModule.port_info + " (right camera) " + (isSlaveStatsInvalid ? "is NOT OK" : "is OK") + ".\n");
            rval += info;
            conInfo.testSuccessful = !hasInvalidStats;
            conInfo.infoString = rval;
            try {
                return conInfo;
            } finally {
                GC.KeepAlive(this);
            }
        }

        public virtual bool Reset(int devinst)
        {
            try {
                // Any device instance can be reset, not only the current master or slave.
                return _deviceComms.reset(devinst);
            } finally {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Polls the modules until a camera pair (or a module in its bootloader) is seen or the
        /// timeout in milliseconds runs out; progress is the share of the timeout used.
        /// </summary>
        public virtual bool WaitForDeviceConnection(int timeout, DeviceComms.FlashCallbackDelegate progressCallback)
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            // ReadDeviceInfo runs at least once before the timeout is checked, and polling repeats
            // every 100 ms. Progress is elapsed time as a percentage, e.g. 2500 of 10000 ms
            // reports 25. A zero timeout means one read and no callback.
            while (!ReadDeviceInfo() && watch.ElapsedMilliseconds < timeout) {
                progressCallback?.Invoke((int)(watch.ElapsedMilliseconds * 100 / timeout));
                System.Threading.Thread.Sleep(100);
            }
            return _isConnected;
        }

        /// <summary>
        /// Flashes the image onto the master and then the slave module and waits for the pair to
        /// come back. Returns null on success, otherwise what failed.
        /// </summary>
        public virtual string UpdateFirmware(string filepath, MrBringupOptions options, DeviceComms.FlashCallbackDelegate progressCallback)
        {
            if (_masterModule == null) {
                return "No MR camera connected.";
            }
            // The master is flashed before the slave, and a null slave (bootloader case) is
            // skipped. The first failed flash returns at once, so the slave is left untouched when
            // the master fails.
            foreach (DeviceComms.MRModuleInfo module in new[] { _masterModule, _slaveModule }) {
                if (module != null && !_deviceComms.flash(module.devinst, filepath, progressCallback)) {
                    return "Flashing " + module.sn + " failed.";
                }
            }
            // The reconnect wait reports no progress, and null signals success to the caller.
            return WaitForDeviceConnection(IMrDevice.DefaultConnectionTimeout, null) ? null : "MR camera did not reconnect after the update.";
        }

        public virtual bool RestoreFirmware(int devinst, DeviceComms.FlashCallbackDelegate progressCallback)
        {
            try {
                return _deviceComms.flash_restore(devinst, progressCallback);
            } finally {
                GC.KeepAlive(this);
            }
        }

        public virtual string Hwid()
        {
            // An empty string when no master is set makes IsMr3() return false.
            return (_masterModule != null ? _masterModule.hwid : string.Empty);
        }

        public virtual bool IsMr3(string hwid)
        {
            try {
                // Only these exact, case-sensitive hardware ids qualify.
                return (hwid == "E" || hwid == "F" || hwid == "G" || hwid == "AA");
            } finally {
                GC.KeepAlive(this);
            }
        }

        public virtual bool IsMr3()
        {
            return IsMr3(Hwid());
        }

        private string GetFirmwareVersion(DeviceComms.MRModuleInfo module)
        {
            // Problem text replaces the version, so two modules reporting the same problem compare
            // equal in ReadDeviceInfo.
            if(module.problem != null) {
                return module.problem;
            }

            try {
                return module.version_major + "." + module.version_minor + "." + module.version_bugfix + "." + module.version_build + "-" + module.branch + "_" + module.vcs_hash;
            } finally {
                GC.KeepAlive(this);
            }
        }

        private bool ShouldIgnoreModule(DeviceComms.MRModuleInfo info)
        {
            // Modules matching this hardware id, either listed serial, or this problem text never
            // reach pairing or ModuleInfoList.
            if (info.hwid == "EGM") {
                GC.KeepAlive(this);
                return true;
            } else if (info.sn == "AR-2511A07B" || info.sn == "AR-18BB3D08") {
                GC.KeepAlive(this);
                return true;
            } else if (info.problem == "unsupported hardware") {
                GC.KeepAlive(this);
                return true;
            }
            return false;
        }
    }
}

namespace SelmeVik
{
    public interface IServiceBridge
    {
        IRegistry GetRegistryInterface();

        Config.IConfigManager GetConfigManager();

        IDeviceManager GetDeviceManagerInterface();

        IRuntime GetRuntimeSettings();

        IVrDisplay GetVrDisplayInterface();

        IKeys GetKeys();

        /// <summary>
        /// After the first call the cached bridge is returned and stype is ignored. LoadLib runs
        /// once, right after construction.
        /// </summary>
        public static IServiceBridge Get(ServiceType stype)
        {
            if (MainInstance.bridge != null) {
                return MainInstance.bridge;
            }

            MainInstance.bridge = new ServiceBridge(stype);
            MainInstance.bridge.LoadLib();
            return MainInstance.bridge;
        }
    }

    internal partial class ServiceBridge : IServiceBridge, IDisposable
    {
        private unsafe elletor.rr.rrcdll.RrcDll* dllR;
        private unsafe elletor.devcom.dccdll.DccDll* dllD;
        private unsafe Instances* instances;
        private Elletor.Rr.Registry Registry;
        private DeviceManager DeviceManager;
        private Config.ConfigManager ConfigManager;
        private ImplRuntime Runtime;
        private VrDisplay VrDisplayI;
        private ServiceType serviceType;
        private Keys KeysImpl;

        public virtual IRegistry GetRegistryInterface()
        {
            return Registry;
        }

        public virtual Config.IConfigManager GetConfigManager()
        {
            return ConfigManager;
        }

        public virtual IDeviceManager GetDeviceManagerInterface()
        {
            return DeviceManager;
        }

        public virtual IRuntime GetRuntimeSettings()
        {
            return Runtime;
        }

        public virtual IVrDisplay GetVrDisplayInterface()
        {
            return VrDisplayI;
        }

        public virtual IKeys GetKeys()
        {
            return KeysImpl;
        }

        /// <summary>
        /// Clears the registry, device manager, runtime and display references, so their getters
        /// return null afterwards. The native instance block is deleted and its pointer nulled, so
        /// a second call skips the delete.
        /// </summary>
        private unsafe void Cleanup()
        {
            Registry = null;
            DeviceManager = null;
            Runtime = null;
            VrDisplayI = null;
            if (instances != null) {
                Module1.DeleteInstances(instances, 1u);
                instances = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path releases anything, and a false argument does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing) {
                Cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Once released explicitly, the object is taken off the finalization queue.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    internal class MainInstance
    {
        /// <summary>
        /// Filled by IServiceBridge.Get on its first call and returned by every later call.
        /// </summary>
        public static ServiceBridge bridge;
    }
}
