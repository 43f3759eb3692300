/*
 * Supplies the known hub definitions as an array.
 */
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Interfaces;

public interface IHubDefinitionProvider
{
    HubDefinition[] GetHubDefinitions();
}
