/*
 * Finds Plug and Play devices by exact caption through a WMI query and hands them out behind
 * IManagementObject, so callers read properties without System.Management types.
 */
using System.Management;
using System.Runtime.Versioning;

namespace Selvelix.Common.SystemManagement;

/// <summary>
/// Queries WMI for Plug and Play entities (Windows only).
/// </summary>
[SupportedOSPlatform("windows")]
public class ManagementObjectSearcherProvider : IManagementObjectSearcherProvider
{
    public IManagementObject[] GetPlugAndPlayEntities(string caption)
    {
        using var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity");

        // Every Win32_PnPEntity is fetched and then filtered here by an ordinal, case-sensitive
        // caption match; entities with no string caption never match.
        return searcher.Get().Cast<ManagementObject>()
            .Where(entity => (entity["Caption"] as string) == caption)
            .Select(entity => (IManagementObject)new ManagementObjectWrapper(entity)).ToArray();
    }

    private sealed class ManagementObjectWrapper : IManagementObject
    {
        private readonly ManagementObject _managementObject;

        public ManagementObjectWrapper(ManagementObject managementObject)
        {
            _managementObject = managementObject;
        }

        public T GetProperty<T>(string propertyName)
        {
            // Throws InvalidCastException when the value is not a T, and a null value casts only
            // to a reference or nullable T.
            return (T)_managementObject[propertyName];
        }
    }
}
