/*
 * Pass each intercepted call unchanged to the target instance through reflection, in an untyped
 * and a TInterface-typed variant; the proxies use them as fallbacks.
 */
using System.Reflection;

namespace Selvelix.Common.Proxies
{
    public class DefaultObjectInterceptor : IObjectInterceptor
    {
        /// <summary>
        /// A null targetMethod yields null through the ?. operator.
        /// </summary>
        public virtual object? Invoke(object instance, MethodInfo targetMethod, object[]? args)
        {
            return targetMethod?.Invoke(instance, args);
        }
    }

    public class DefaultObjectInterceptor<TInterface> : IObjectInterceptor<TInterface>
    {
        public virtual object? Invoke(TInterface instance, MethodInfo targetMethod, object[]? args)
        {
            return targetMethod?.Invoke(instance, args);
        }
    }
}
