/*
 * Builds a DispatchProxy that implements TInterface with no target object behind it. Every
 * interface call is routed to Invoke, which hands the method and arguments to the stored interface
 * interceptor. InterfaceProxyFactory is the public entry to the internal Create.
 */
using System.Reflection;

namespace Selvelix.Common.Proxies
{
    public class InterfaceProxy<TInterface> : DispatchProxy
    {
        private IInterfaceInterceptor<TInterface> _interceptor = default!;

        internal static TInterface Create(IInterfaceInterceptor<TInterface>? interceptor = null)
        {
            var proxy = Create<TInterface, InterfaceProxy<TInterface>>();

            var interfaceProxy = proxy as InterfaceProxy<TInterface>;
            Guard.IsNotNull(interfaceProxy);

            // The interceptor is set after DispatchProxy creates the instance; with none given,
            // Invoke returns null for every call.
            interfaceProxy!._interceptor = interceptor!;
            
            return proxy;
        }
        
        protected override object? Invoke(MethodInfo? targetMethod, object[]? args)
        {
            return _interceptor?.Invoke(targetMethod, args);
        }
    }

    public static class InterfaceProxyFactory
    {
        public static TInterface Create<TInterface>(IInterfaceInterceptor<TInterface>? interceptor = null) 
        {
            return InterfaceProxy<TInterface>.Create(interceptor);
        }
    }
}
