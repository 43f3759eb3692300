/*
 * Returns the simple name of the assembly that declares T.
 */
namespace Selvelix.Common.Development.Helpers;

public static class ProjectHelper
{
    public static string GetProjectName<T>()
    {
        return typeof(T).Assembly.GetName().Name;
    }
}
