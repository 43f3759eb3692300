/*
 * Lists the cultures for which satellite resources of a resource set can be loaded. The type
 * overloads take the base name from the type's full name and the type's own assembly. The string
 * overload then probes every culture known to the system.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Selvelix.Common.Helpers;

public static class ResourceManagerHelper
{
    public static CultureInfo[] GetAvailableCultures<TResourceSource>()
    {
        return GetAvailableCultures(typeof(TResourceSource));
    }

    public static CultureInfo[] GetAvailableCultures(System.Type resourceSourceType)
    {
        Guard.IsNotNull(resourceSourceType, null, nameof(resourceSourceType));

        var resourceName = resourceSourceType.FullName;
        Guard.IsNotNull(resourceName, null, nameof(resourceName));

        return GetAvailableCultures(resourceName, resourceSourceType.Assembly);
    }

    public static CultureInfo[] GetAvailableCultures(string baseName, Assembly assembly)
    {
        var resourceManager = new ResourceManager(baseName, assembly);
        var _ = resourceManager.GetString(string.Empty);
        var result = new List<CultureInfo>();
        foreach (var culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
        {
            try
            {
                // Without this skip, the invariant culture would resolve to the neutral resources
                // and would always be listed.
                if (culture.Equals(CultureInfo.InvariantCulture))
                {
                    continue; //do not use InvariantCulture
                }

                // With tryParents false, a set comes back only for cultures that have their own
                // resources. Cultures that would fall back to a parent or the neutral set are not
                // listed.
                if (resourceManager.GetResourceSet(culture, true, false) != null)
                {
                    result.Add(culture);
                }
            }
            catch (CultureNotFoundException)
            {
            }
        }

        return result.ToArray();
    }
}
