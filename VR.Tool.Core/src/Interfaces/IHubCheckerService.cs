/*
 * Checks hubs and returns one result object per hub in an array.
 */
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Interfaces;

public interface IHubCheckerService
{
    HubDetailResult[] CheckHubDetails();
}
