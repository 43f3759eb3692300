/*
 * Runtime root that builds one ImplSystem from the given registry at construction and returns that
 * same object from every GetSystem call.
 */
using SelmeVik.Runtime;

namespace SelmeVik
{
    class ImplRuntime : IRuntime
    {
        private SelmeVik.Runtime.ImplSystem system = null;

        public ImplRuntime(IRegistry registry)
        {
            this.system = new SelmeVik.Runtime.ImplSystem(registry);
        }

        public virtual SelmeVik.Runtime.ISystem GetSystem()
        {
            return system;
        }


    }
}
