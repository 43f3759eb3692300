/*
 * Loads the native client libraries and builds the managed wrappers over the interfaces they
 * create. VrDisplay and Keys forward their calls to Module1, and CameraProfile holds one camera
 * mode.
 */
using System;

namespace SelmeVik
{
    internal partial class ServiceBridge
    {
        /// <summary>
        /// The service type is kept for the DeviceManager that LoadLib builds.
        /// </summary>
        public ServiceBridge(ServiceType stype)
        {
            serviceType = stype;
        }

        /// <summary>
        /// Loads the registry client and device client libraries and wraps the interfaces they hand
        /// out; the runtime settings go through the same registry.
        /// </summary>
        public unsafe SettingsInterfaceResult LoadLib()
        {
            dllR = Module1.LoadRrcDll();
            dllD = Module1.LoadDccDll();
            // Both loads run before the check; if either one fails, no instances are created and
            // the wrappers stay as they were.
            if (dllR == null || dllD == null)
            {
                return SettingsInterfaceResult.DllNotFound;
            }
            instances = Module1.CreateInstances(dllR, dllD);
            Registry = new Elletor.Rr.Registry(instances->registry);
            ConfigManager = new Config.ConfigManager(instances->configManager);
            DeviceManager = new DeviceManager(instances->client, serviceType);
            // The runtime wrapper shares the registry wrapper instead of using its own pointer
            // from instances.
            Runtime = new ImplRuntime(Registry);
            VrDisplayI = new VrDisplay();
            KeysImpl = new Keys();
            GC.KeepAlive(this);
            return SettingsInterfaceResult.Ok;
        }
    }

    internal class VrDisplay : IVrDisplay
    {
        public virtual void SetDirectModeEnabled(bool enable)
        {
            Module1.SetDirectModeEnabled(enable);
        }

        public virtual VrDisplayState DisplayConnected()
        {
            // The number from Module1 is cast to the enum as it is, so an unknown number becomes
            // an unnamed enum value.
            return (VrDisplayState)Module1.GetVrDisplayState();
        }
    }

    internal class Keys : IKeys
    {
        public virtual string GetShortcut(ushort timeout)
        {
            return Module1.GetShortcut(timeout);
        }

        public virtual void CancelGet()
        {
            Module1.CancelGetShortcut();
        }
    }

    /// <summary>
    /// One MR camera mode as the runtime lists it.
    /// </summary>
    public class CameraProfile
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int Fps { get; set; }
        public CameraFlags Flags { get; set; }
    }
}
