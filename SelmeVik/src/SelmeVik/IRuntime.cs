using Elletor.Rr;
using Elletor.Rr.Client;
using SelmeVik.DevCom;
using SelmeVik.Runtime;

namespace SelmeVik
{
    public interface IRuntime
    {
        /// <summary>
        /// Returns the runtime system interface from the SelmeVik.Runtime namespace.
        /// </summary>
        SelmeVik.Runtime.ISystem GetSystem();
    }
}
