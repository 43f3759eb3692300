/*
 * Simulates a connected device whose firmware can be updated and rolled back. Updating and
 * restoring each remove the device, block for five seconds, swap version values and add the device
 * again, so subscribers see a removal followed by an addition. RestoreVersion holds the version
 * replaced by the last update until a restore uses it up.
 */
using Microsoft.Extensions.Logging;

using Selvelix.Common;

using VR.Tool.Device.Services;

namespace VR.Tool.Device.Mocking
{
    public sealed class SimulatedMrDevice : ISimulatedMrDevice
    {
        private readonly ILogger<SimulatedMrDevice> _logger;

        public SimulatedMrDevice(ILogger<SimulatedMrDevice> logger, SimulatedMrDeviceConfiguration configuration)
        {
            _logger = logger;
            Configuration = configuration;
            Version = new MrDeviceVersion();
            Version.Major = configuration.Major;
            Version.Minor = configuration.Minor;
            Version.Build = configuration.Build;
            Version.Bugfix = configuration.Bugfix;
            // The serial is formatted as eight uppercase hex digits; for example, 255 becomes
            // 000000FF.
            SerialNumber = configuration.SerialNumber.ToString("X8");
            HardwareId = configuration.HardwareId;
            PortInfo = configuration.PortInfo;
            BootloaderVersion = new MrDeviceVersion() { Major = 1, Minor = 2, Bugfix = 3, Build = 4 };
            RestoreVersion = new MrDeviceVersion();
            IsMr3 = configuration.IsMr3;
        }

        public SimulatedMrDeviceConfiguration Configuration { get; }

        public MrDeviceVersion Version { get; private set; }

        public MrDeviceVersion BootloaderVersion { get; private set; }

        public MrDeviceVersion RestoreVersion { get; private set; }
        
        public string HardwareId { get; set; }

        public string PortInfo { get; set; }

        public string SerialNumber { get; set; }

        public bool IsConnected { get; set; }
        
        /// <summary>
        /// Events start with an empty delegate, so raising them never needs a null check.
        /// </summary>
        public event EventHandler Closed = delegate { };

        public event EventHandler<SimulatedMrDeviceEventArgs> RemoveFromSystem = delegate { };

        public event EventHandler<SimulatedMrDeviceEventArgs> AddToSystem = delegate { };

        public bool IsMr3 { get; init; }

        public void AddDevice()
        {
            IsConnected = true;
            // Unlike removal, raising this event is not wrapped, so a throwing handler propagates
            // to the caller after IsConnected is already true.
            AddToSystem(this, new SimulatedMrDeviceEventArgs(this));
        }

        public void RemoveDevice()
        {
            // Closed fires while IsConnected is still true and RemoveFromSystem fires after it is
            // cleared; handler exceptions are logged and swallowed, so removal always completes.
            InvokeSafely(() => Closed(this, EventArgs.Empty));
            IsConnected = false;
            InvokeSafely(() => RemoveFromSystem(this, new SimulatedMrDeviceEventArgs(this)));
        }

        public void UpdateFirmware(MrFirmwareHeader header)
        {
            RemoveDevice();
            Thread.Sleep(TimeSpan.FromSeconds(5));
            // The current version is copied into a new restore object before Version is changed in
            // place, so anyone holding the Version reference sees the new numbers.
            RestoreVersion = new MrDeviceVersion();
            RestoreVersion.Major = Version.Major;
            RestoreVersion.Minor = Version.Minor;
            RestoreVersion.Bugfix = Version.Bugfix;
            RestoreVersion.Build = Version.Build;
            Version.Major = header.Major;
            Version.Minor = header.Minor;
            Version.Bugfix = header.Bugfix;
            Version.Build = header.BuildNumber;
            AddDevice();
        }

        public bool RestoreFirmware(int devinst)
        {
            Guard.IsNotNullInContext(RestoreVersion, nameof(RestoreVersion));
            RemoveDevice();
            Thread.Sleep(TimeSpan.FromSeconds(5));
            // A fresh Version object is built and RestoreVersion is then cleared, so a second
            // restore without an update in between reaches the Guard check with nothing to
            // restore.
            Version = new MrDeviceVersion();
            Version.Major = RestoreVersion.Major;
            Version.Minor = RestoreVersion.Minor;
            Version.Bugfix = RestoreVersion.Bugfix;
            Version.Build = RestoreVersion.Build;
            RestoreVersion = null;
            AddDevice();
            return true;
        }

        private void InvokeSafely(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, string.Empty);
            }
        }
    }
}
