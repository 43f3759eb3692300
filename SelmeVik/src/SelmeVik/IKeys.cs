/*
 * Declares shortcut reading with a ushort timeout and a separate CancelGet.
 */
using Elletor.Rr.Client;

namespace SelmeVik
{
    public interface IKeys
    {
        string GetShortcut(ushort timeout);


        void CancelGet();
    }
}
