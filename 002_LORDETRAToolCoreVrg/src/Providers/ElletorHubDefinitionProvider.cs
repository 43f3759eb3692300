using LORDETRA.Tool.Core.Enums;
using LORDETRA.Tool.Core.Interfaces;
using LORDETRA.Tool.Core.Models;

namespace LORDETRA.Tool.Core.Vrg.Providers
{
    /// <summary>
    /// Supplies the hub models of this device family so the tool can recognise them by vendor and
    /// product id.
    /// </summary>
    public class VrgHubDefinitionProvider : IHubDefinitionProvider
    {
        public HubDefinition[] GetHubDefinitions()
        {
            // Every entry shares one vendor id and differs only by product id, and all four are
            // low speed; a model missing here is not recognised.
            return
            [
                new(
                    vendorId: 0x2FE1,
                    productId: 0x0013,
                    speed: HubSpeed.LowSpeed),
                new(
                    vendorId: 0x2FE1,
                    productId: 0x0014,
                    speed: HubSpeed.LowSpeed),
                new(
                    vendorId: 0x2FE1,
                    productId: 0x001A,
                    speed: HubSpeed.LowSpeed),
                new(
                    vendorId: 0x2FE1,
                    productId: 0x001B,
                    speed: HubSpeed.LowSpeed)
            ];
        }
    }
}
