/*
 * Returns a new array on each call, holding four fixed hub definitions that share first value
 * 14174, use second values 17 to 20 and alternate hub speeds.
 */
using VR.Tool.Core;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;


namespace VR.Tool.Core.Dorranix.Providers;

public class DorranixHubDefinitionProvider : IHubDefinitionProvider
{
  public HubDefinition[] GetHubDefinitions() =>
  [
    new(14174, 17, HubSpeed.TwoFiftySix),
    new(14174, 18, HubSpeed.OneTwentyEight),
    new(14174, 19, HubSpeed.TwoFiftySix),
    new(14174, 20, HubSpeed.OneTwentyEight),
  ];
}
