/*
 * Callback object for IRegistry.SubscribeRegisterChanged, told of changed values and removed keys.
 */
using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik
{
    public interface IRegisterChangedSubscriber
    {
        void ValueChanged(string key, string value);


        void KeyRemoved(string key);
    }
}
