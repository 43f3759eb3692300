using System;
using System.Linq;
using System.Reflection;

namespace Selvelix.Common.Attributes;

/// <summary>
/// Marks the assembly that counts as the entry assembly where the process's own entry assembly is not
/// it (a test host, a designer).
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
public sealed class EntryAssemblyAttribute : Attribute
{
    public static Assembly GetEntryAssembly()
    {
        var markedAssembly = AppDomain.CurrentDomain.GetAssemblies()
            .FirstOrDefault(assembly => assembly.IsDefined(typeof(EntryAssemblyAttribute), false));

        return markedAssembly ?? Assembly.GetEntryAssembly()!;
    }
}
