/*
 * Builds observable device values, each wrapping a deferred read from the device communication
 * service. Each method hands a lambda to CreateInternal or CreateMrInternal, which build a
 * DeviceValue or MrDeviceValue through ActivatorUtilities. The remaining constructor arguments
 * come from the service provider. The lambda runs when the value object invokes it, not when the
 * factory method is called.
 */
using Microsoft.Extensions.DependencyInjection;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models;

namespace VR.Tool.Core.Models.Device
{
    public abstract class DeviceValueFactoryBase : IDeviceValueFactory
    {
        /// <summary>
        /// Used here only to resolve the value objects' constructor dependencies.
        /// </summary>
        protected IServiceProvider ServiceProvider { get; }
        protected IDeviceCommunicationService DeviceCommunicationService { get; }

        /// <summary>
        /// Left abstract so that each subclass chooses how the device type is read; it can reuse
        /// the protected CreateInternal.
        /// </summary>
        public abstract IDeviceValue<DeviceType> CreateDeviceType();

        public DeviceValueFactoryBase(
            IServiceProvider serviceProvider,
            IDeviceCommunicationService deviceCommunicationService)
        {
            ServiceProvider = serviceProvider;
            DeviceCommunicationService = deviceCommunicationService;
        }

        /// <summary>
        /// Property reads such as SerialNumber and method calls such as GetFirmwareVersion are both
        /// wrapped in lambdas, so the device is re-read on each invocation instead of once at
        /// creation.
        /// </summary>
        public IDeviceValue<string?> CreateSerialNumber() =>
            CreateInternal(() => DeviceCommunicationService.SerialNumber);

        public IDeviceValue<string?> CreateHardwareId() =>
            CreateInternal(() => DeviceCommunicationService.HwId);

        public IDeviceValue<IpdData?> CreateIpd() =>
            CreateInternal(() => DeviceCommunicationService.Ipd);

        public IDeviceValue<FirmwareVersion?> CreateFirmwareVersion() =>
            CreateInternal(() => DeviceCommunicationService.GetFirmwareVersion());

        public IDeviceValue<FirmwareVersion?> CreateBootloaderVersion() =>
            CreateInternal(() => DeviceCommunicationService.GetBootloaderVersion());

        public IDeviceValue<MultiImuStatus> CreateMultiImuStatus() =>
            CreateInternal(() => DeviceCommunicationService.GetMultiImuStatus());

        public IDeviceValue<bool> CreateIsFirmwareRestoreAllowed() =>
            CreateInternal(() => DeviceCommunicationService.IsFirmwareRestoreAllowed);

        public IDeviceValue<bool> CreateIsTePwmSupported() =>
            CreateInternal(() => DeviceCommunicationService.IsTePwmSupported);

        public IDeviceValue<string> CreateLcdResolutionDefault() =>
            CreateInternal(() => DeviceCommunicationService.LcdResolutionDefault);

        public IDeviceValue<string> CreateLcdResolutionDefaultTiled() =>
            CreateInternal(() => DeviceCommunicationService.LcdResolutionDefaultTiled);

        public IDeviceValue<int> CreateHmdUptimeMinutes() =>
            CreateInternal(() => DeviceCommunicationService.HmdUptimeMinutes);

        public IDeviceValue<int> CreateDisplayUptimeMinutes() =>
            CreateInternal(() => DeviceCommunicationService.DisplayUptimeMinutes);

        public IDeviceValue<string> CreateLeftPanelMode() =>
            CreateInternal(() => DeviceCommunicationService.LeftPanelMode);

        public IDeviceValue<string> CreateRightPanelMode() =>
            CreateInternal(() => DeviceCommunicationService.RightPanelMode);

        public IDeviceValue<double?> CreateLeftPanelMaxPulseLength() =>
            CreateInternal(() => DeviceCommunicationService.LeftPanelMaxPulseLength);

        public IDeviceValue<double?> CreateRightPanelMaxPulseLength() =>
            CreateInternal(() => DeviceCommunicationService.RightPanelMaxPulseLength);

        /// <summary>
        /// Mixed-reality values go through CreateMrInternal. Its MrDeviceValue reads only while the
        /// device is opened and MR is connected, and it refreshes when the available MR cameras
        /// change.
        /// </summary>
        public IDeviceValue<string?> CreateMrFirmwareVersion() =>
            CreateMrInternal(() => DeviceCommunicationService.GetMrFirmwareVersion());

        /// <summary>
        /// Like the Create methods, these build a new value object and do not read the device
        /// immediately.
        /// </summary>
        public IDeviceValue<MrModuleInfo?> GetMrMasterModuleInfo() =>
            CreateMrInternal(() => DeviceCommunicationService.GetMrMasterModuleInfo());

        public IDeviceValue<MrModuleVersionInfo?> GetMrMasterModuleVersionInfo()
        {
            return CreateMrInternal(() => DeviceCommunicationService.GetMrMasterModuleVersionInfo());
        }

        public IDeviceValue<MrModuleInfo?> GetMrSlaveModuleInfo() =>
            CreateMrInternal(() => DeviceCommunicationService.GetMrSlaveModuleInfo());

        public IDeviceValue<bool> CreateIsMrConnected() =>
            CreateMrInternal(() => DeviceCommunicationService.IsMrConnected());

        public IDeviceValue<bool> CreateIsMr3() =>
            CreateMrInternal(() => DeviceCommunicationService.IsMr3());

        /// <summary>
        /// IR brightness takes the plain CreateInternal path, so its reading does not depend on an
        /// MR connection.
        /// </summary>
        public IDeviceValue<IrBrightness?> CreateIrBrightness() =>
            CreateInternal(() => DeviceCommunicationService.GetIrBrightness());

        /// <summary>
        /// ActivatorUtilities creates a new instance on every call, so each factory call returns a
        /// separate value object; getValueFunc is supplied as an explicit constructor argument.
        /// </summary>
        protected IDeviceValue<TValue> CreateInternal<TValue>(Func<TValue> getValueFunc)
        {
            return ActivatorUtilities.CreateInstance<DeviceValue<TValue>>(ServiceProvider, getValueFunc);           
        }

        /// <summary>
        /// Private, unlike CreateInternal, so subclasses cannot call it directly.
        /// </summary>
        private IDeviceValue<TValue> CreateMrInternal<TValue>(Func<TValue> getValueFunc) 
        {
            return ActivatorUtilities.CreateInstance<MrDeviceValue<TValue>>(ServiceProvider, getValueFunc);
        }
    }
}
