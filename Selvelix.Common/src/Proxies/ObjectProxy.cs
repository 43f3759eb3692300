using System.Reflection;

namespace Selvelix.Common.Proxies
{
    /// <summary>
    /// Wraps an existing TInterface instance in a DispatchProxy so that each interface call passes
    /// through an interceptor before reaching that instance. The two Create overloads differ only
    /// in the kind of interceptor. One stores a typed IObjectInterceptor&lt;TInterface&gt; and the
    /// other an untyped IObjectInterceptor, and each clears the other field so that just one is
    /// set. Invoke calls whichever interceptor is set, and ObjectProxyFactory exposes both
    /// overloads publicly.
    /// </summary>
    public class ObjectProxy<TInterface> : DispatchProxy where TInterface : class
    {
        private TInterface _instance = default!;
        private IObjectInterceptor<TInterface>? _interceptor;
        private IObjectInterceptor? _objectInterceptor;

        internal static TInterface Create(TInterface instance, IObjectInterceptor<TInterface>? interceptor = null)
        {
            var proxy = Create<TInterface, ObjectProxy<TInterface>>();
            
            // With no interceptor given, the default one forwards calls unchanged to the instance.
            interceptor ??= new DefaultObjectInterceptor<TInterface>();

            var objectProxy = proxy as ObjectProxy<TInterface>;
            Guard.IsNotNull(objectProxy);
            
            objectProxy!._instance = instance;
            objectProxy!._interceptor = interceptor;
            objectProxy._objectInterceptor = null;
            
            return proxy;
        }

        internal static TInterface Create(TInterface instance, IObjectInterceptor? objectInterceptor = null)
        {
            var proxy = Create<TInterface, ObjectProxy<TInterface>>();
            
            objectInterceptor ??= new DefaultObjectInterceptor();

            var objectProxy = proxy as ObjectProxy<TInterface>;
            Guard.IsNotNull(objectProxy);
            
            objectProxy!._instance = instance;
            objectProxy!._interceptor = null;
            objectProxy._objectInterceptor = objectInterceptor;
            
            return proxy;
        }
        
        protected override object? Invoke(MethodInfo? targetMethod, object[]? args)
        {
            object? result = null;
            
            // The typed interceptor wins; the untyped one is consulted only when the typed field
            // is null.
            if(_interceptor != null)
            {    
                result = _interceptor.Invoke(_instance, targetMethod!, args);
            }
            else
            {
                result = _objectInterceptor?.Invoke(_instance, targetMethod!, args);
            }

            return result;
        }
    }

    public static class ObjectProxyFactory
    {
        public static TInterface Create<TInterface>(TInterface instance, IObjectInterceptor<TInterface>? interceptor = null) 
            where TInterface : class
        {
            return ObjectProxy<TInterface>.Create(instance, interceptor);
        }

        /// <summary>
        /// This overload takes untyped interceptors such as AsyncObjectInterceptor, which derives
        /// from DefaultObjectInterceptor.
        /// </summary>
        public static TInterface Create<TInterface>(TInterface instance, IObjectInterceptor? interceptor = null)
            where TInterface : class
        {
            return ObjectProxy<TInterface>.Create(instance, interceptor);
        }
    }
}
