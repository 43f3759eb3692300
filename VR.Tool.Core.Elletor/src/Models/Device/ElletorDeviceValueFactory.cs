using System;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Exceptions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Device;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Core.Elletor.Models.Device
{
    /// <summary>
    /// Value factory for LORDETRA GUN devices.
    /// </summary>
    public sealed class ElletorDeviceValueFactory : DeviceValueFactoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElletorDeviceValueFactory"/> class using specified service provider and device communication service.
        /// </summary>
        /// <param name="serviceProvider">The service provider used for dependency resolution.</param>
        /// <param name="deviceCommunicationService">The device communication service used to write request or capture response calls.</param>
        public ElletorDeviceValueFactory(IServiceProvider serviceProvider, IDeviceCommunicationService deviceCommunicationService) : base(serviceProvider, deviceCommunicationService)
        {
        }

        /// <inheritdoc/>
        public override IDeviceValue<DeviceType> CreateDeviceType()
        {
            // The lookup runs inside CreateInternal, which receives it as a delegate.
            return CreateInternal(() =>
            {
                string hwid = DeviceCommunicationService.HwId;
                string productId = DeviceCommunicationService.ProductId;

                // Any hardware id not listed here, or a listed one whose product id is not
                // covered, throws UnknownDeviceTypeException instead of guessing a type.
                return hwid switch
                {
                    "AD" or "AE" or "AF" => productId switch
                    {
                        "1" => DeviceType.VrCmd1,
                        "0" or "" or null => DeviceType.VrAio1,
                        _ => throw new UnknownDeviceTypeException(hwid, productId),
                    },
                    "AA" or "AB" or "AC" => DeviceType.VrRfh1,
                    "G" or "J" or "M" or "P" => DeviceType.VrRbh1,
                    _ => throw new UnknownDeviceTypeException(hwid, productId),
                };
            });
        }
    }
}
