/*
 * Converts DeviceComms MRModuleInfo records and device test and temperature responses into the
 * tool's own model types. Each ToModel overload copies fields one to one and calls the matching
 * overload for nested parts, so a SensorTestResponse is mapped board by board and then sensor by
 * sensor. Collections are copied into new arrays, so the models do not share those collections
 * with the responses.
 */
using VR.Tool.Device.Models;
using DeviceComms;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Device.Extensions
{
    /// <summary>
    /// Useful mapping extensions
    /// </summary>
    internal static class MappingExtensions
    {
        #region MrModuleInfoExtensions

        /// <summary>
        /// Extension method for <see cref="MRModuleInfo"/> to map to <see cref="MrModuleInfo"/>.
        /// </summary>
        /// <param name="source">Object instance</param>
        /// <returns>Extension method result</returns>
        public static MrModuleInfo? ToModel(this MRModuleInfo? source)
        {
            // A null module info maps to null. Otherwise the version parts are copied separately,
            // with no combined Version.
            return source is null ? null : new MrModuleInfo
            {
                DevInst = source.devinst,
                HardwareId = source.hwid,
                VersionMajor = source.version_major,
                VersionMinor = source.version_minor,
                VersionBugfix = source.version_bugfix,
                VersionBuild = source.version_build,
                OldFirmwareAvailable = source.old_firmware_available,
                PortInfo = source.port_info
            };
        }

        /// <summary>
        /// Extension method for <see cref="MRModuleInfo"/> to map to <see cref="MrModuleVersionInfo"/>.
        /// </summary>
        /// <param name="source">Object instance</param>
        /// <returns>Extension method result</returns>
        public static MrModuleVersionInfo? ToFullModel(this MRModuleInfo? source)
        {
            // Builds System.Version objects from four parts each for firmware and bootloader. For
            // example, parts 1, 2, 3 and 4 become 1.2.3.4. Any negative part makes the Version
            // constructor throw ArgumentOutOfRangeException.
            return source is null ? null : new MrModuleVersionInfo
            {
                SerialNumber = source.sn,
                HardwareId = source.hwid,
                FirmwareVersion = new Version(source.version_major, source.version_minor, source.version_bugfix, source.version_build),
                BootloaderVersion = new Version(source.bl_version_major, source.bl_version_minor, source.bl_version_bugfix, source.bl_version_build)
            };
        }
        #endregion

        #region SensorTestResponse

        /// <summary>
        /// Nothing is checked for null, so Cb, Le and Re must all be present. Each is mapped by the
        /// BoardResult overload below.
        /// </summary>
        public static SensorTestResponseModel ToModel(this SensorTestResponse source)
        {
            return new SensorTestResponseModel
            {
                Cb = ToModel(source.Cb),
                Le = ToModel(source.Le),
                Re = ToModel(source.Re),
            };
        }

        /// <summary>
        /// Acc, Gyro and Mag are each mapped by the SensorResult overload and must be non-null.
        /// </summary>
        public static BoardResultModel ToModel(this Models.DeviceCommunicationModels.Entities.BoardResult source)
        {
            return new BoardResultModel
            {
                Acc = ToModel(source.Acc),
                Gyro = ToModel(source.Gyro),
                Mag = ToModel(source.Mag),
            };
        }

        /// <summary>
        /// InitError, Errors and Tests are assigned as they are, with no conversion.
        /// </summary>
        public static SensorResultModel ToModel(this Models.DeviceCommunicationModels.Entities.SensorResult source)
        {
            return new SensorResultModel
            {
                InitError = source.InitError,
                Errors = source.Errors,
                Tests = source.Tests,
            };
        }

        #endregion

        /// <summary>
        /// Select(ToModel) picks the overload that fits each element type. Sensors and Fans share
        /// the TempResponseValues mapping. All four collections must be non-null.
        /// </summary>
        public static TempResponseModel ToModel(this TempResponse source)
        {
            return new TempResponseModel
            {
                Cpu = source.Cpu,
                ImuCb = source.ImuCb,
                ImuLe = source.ImuLe,
                ImuRe = source.ImuRe,
                Sensors = source.Sensors.Select(ToModel).ToArray(),
                Fans = source.Fans.Select(ToModel).ToArray(),
                LogData = source.LogData.Select(ToModel).ToArray(),
                Events = source.Events.Select(ToModel).ToArray()
            };
        }

        public static TempResponseValuesModel ToModel(this Models.DeviceCommunicationModels.Entities.TempResponseValues source)
        {
            return new TempResponseValuesModel
            {
                Name = source.Name,
                Value = source.Value
            };
        }

        /// <summary>
        /// Copies T and each inner row of the jagged F into new arrays, so the model keeps no
        /// reference to the response's sequences.
        /// </summary>
        public static LogDataModel ToModel(this Models.DeviceCommunicationModels.Entities.LogData source)
        {
            return new LogDataModel
            {
                T = source.T.ToArray(),
                F = source.F.Select(c => c.ToArray()).ToArray(),
            };
        }

        /// <summary>
        /// Copies timestamp, type and value of one temperature event.
        /// </summary>
        public static TempEventModel ToModel(this Models.DeviceCommunicationModels.Entities.TempEvent source)
        {
            return new TempEventModel
            {
                Timestamp = source.Timestamp,
                Type = source.Type,
                Value = source.Value
            };
        }
    }
}
