/*
 * Looks up plug-and-play entities by caption and returns them as wrapped management objects.
 */
namespace Selvelix.Common.SystemManagement;
public interface IManagementObjectSearcherProvider
{
    IManagementObject[] GetPlugAndPlayEntities(string caption);
}
