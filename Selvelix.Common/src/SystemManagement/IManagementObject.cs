/*
 * Wraps a management object. GetProperty reads a named property typed as T.
 */
using System.Management;

namespace Selvelix.Common.SystemManagement;
public interface IManagementObject
{
    T GetProperty<T>(string propertyName);
}
