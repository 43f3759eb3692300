/*
 * Handles a call to a TInterface method, given the method and its arguments, and returns a result.
 */
namespace Selvelix.Common.Proxies;
public interface IInterfaceInterceptor<TInterface>
{
    object? Invoke(MethodInfo targetMethod, object?[]? args);
}
