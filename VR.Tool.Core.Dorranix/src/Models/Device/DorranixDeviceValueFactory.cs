/*
 * Works out the connected device's model from the hardware ID and product ID that the
 * communication service reports, and hands this lookup to the base class's CreateInternal. Only
 * hardware ID "AA" is recognised. Within it, each product ID from "0" to "8" maps to exactly one
 * device type.
 */
namespace VR.Tool.Core.Dorranix.Models.Device;

using VR.Tool.Core.Enums;
using VR.Tool.Core.Exceptions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Device;
using VR.Tool.Device.Interfaces;

public sealed class DorranixDeviceValueFactory(IServiceProvider serviceProvider, IDeviceCommunicationService deviceCommunicationService)
  : DeviceValueFactoryBase(serviceProvider, deviceCommunicationService)
{
  public override IDeviceValue<DeviceType> CreateDeviceType() => CreateInternal(() =>
      {
        string hwid = DeviceCommunicationService.HwId;
        string productId = DeviceCommunicationService.ProductId;

        // Any other hardware ID skips the switch and falls through to the throw below.
        if (hwid == "AA")
        {
          switch (productId)
          {
            // A product ID of "0", an empty string or null all map to DorranixOne. This means a
            // device that reports no product ID still resolves to that model.
            case "0":
            case "":
            case null:
              return Core.Enums.DeviceType.DorranixOne;

            case "1":
              return Core.Enums.DeviceType.DorranixExpress;

            case "2":
              return Core.Enums.DeviceType.DorranixExpressPro;

            case "3":
              return Core.Enums.DeviceType.DorranixExpressProWifi;

            case "4":
              return Core.Enums.DeviceType.DorranixHero;

            case "5":
              return Core.Enums.DeviceType.DorranixStrata;

            case "6":
              return Core.Enums.DeviceType.DorranixExpressCastellan;

            case "7":
              return Core.Enums.DeviceType.DorranixStrataPlus;

            case "8":
              return Core.Enums.DeviceType.DorranixStrataPlusCastellan;
          }
        }

        // Reached for a hardware ID other than "AA" or a product ID outside the listed cases; for
        // example, "AA" with "9" ends here, and the exception carries both IDs.
        throw new UnknownDeviceTypeException(hwid, productId);
      });
}
