/*
 * Checks each hub definition from the provider by asking the HubChecker library for hubs with that
 * vendor and product ID. It returns one result per definition, in the same order as the
 * definitions.
 */
using HubChecker;
using System.Linq;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Services;

public class HubCheckerService : IHubCheckerService
{
    private readonly IHubDefinitionProvider _hubDefinitionProvider;

    public HubCheckerService(IHubDefinitionProvider hubDefinitionProvider)
    {
        _hubDefinitionProvider = hubDefinitionProvider;
    }

    public HubDetailResult[] CheckHubDetails()
    {
        var hubDefinitions = _hubDefinitionProvider.GetHubDefinitions();
        var hubDetailResults = new HubDetailResult[hubDefinitions.Length];
        for(int i = 0; i < hubDefinitions.Length; i++)
        {
            var hubDef = hubDefinitions[i];
            var hubDetails = HubChecker.HubChecker.GetHubDetails(hubDef.Vid, hubDef.Pid);

            var hubDetailResult = new HubDetailResult(
                vid: hubDef.Vid,
                pid: hubDef.Pid,
                count: hubDetails.Count,
                speed: hubDetails.Count == 1 ? (HubSpeed)hubDetails[0].speed : HubSpeed.Unknown,
                requiredSpeed: hubDef.RequiredSpeed
            );

            hubDetailResults[i] = hubDetailResult;
        }

        return hubDetailResults;
    }
}
