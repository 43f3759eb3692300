/*
 * Interceptors that also receive the target instance: one untyped and one typed by TInterface,
 * each returning the call's result.
 */
namespace Selvelix.Common.Proxies;
public interface IObjectInterceptor
{
    object? Invoke(object instance, MethodInfo targetMethod, object?[]? args);
}
public interface IObjectInterceptor<TInterface>
{
    object? Invoke(TInterface instance, MethodInfo targetMethod, object?[]? args);
}
