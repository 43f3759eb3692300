/*
 * Returns a fixed set of four hub definitions that all share vendor ID 0x2FE1 and low speed and
 * differ only in product ID.
 */
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Elletor.Providers
{
    public class ElletorHubDefinitionProvider : IHubDefinitionProvider
    {
        public HubDefinition[] GetHubDefinitions()
        {
            // Each call builds a new array, so a caller may change the returned array without
            // affecting later calls.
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
