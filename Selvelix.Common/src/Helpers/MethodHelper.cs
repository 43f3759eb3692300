/*
 * Captures a reflected method and its call arguments as metadata: the method name, the parameter
 * type names and the argument values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Selvelix.Common.Metadata;

namespace Selvelix.Common.Helpers;

public static class MethodHelper
{
    public static MethodMetadata CreateMetadata(MethodInfo targetMethod, IEnumerable<object> args)
    {
        Guard.IsNotNull(targetMethod, null, nameof(targetMethod));
        Guard.IsNotNull(args, null, nameof(args));

        var methodParameters = targetMethod.GetParameters();
        // The number of arguments must equal the number of parameters, so that argument i lines up
        // with parameter i.
        Guard.IsEqual<int>(methodParameters.Length, args.Count(), nameof(args),
            nameof(methodParameters) + "." + nameof(methodParameters.Length), nameof(args) + ".Count()");

        var parameters = new List<ParameterMetadata>();
        foreach (var parameter in methodParameters)
        {
            // Only each parameter's full type name is recorded; the parameter names are not.
            parameters.Add(new ParameterMetadata
            {
                Type = parameter.ParameterType.FullName
            });
        }

        // Arguments are wrapped as given and in order, so Arguments[i] pairs with Parameters[i].
        return new MethodMetadata
        {
            Name = targetMethod.Name,
            Parameters = parameters.ToArray(),
            Arguments = args.Select(arg => new ArgumentMetadata { Value = arg }).ToArray()
        };
    }
}
