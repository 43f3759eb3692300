/*
 * Declares a notification callback that receives a string key and a string body.
 */
using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik
{
    public delegate void NotificationBroker(string key, string body);
}
