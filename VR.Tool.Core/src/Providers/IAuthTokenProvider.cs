/*
 * Offers two async calls that yield an access token string: one gets it and one refreshes it.
 */
using System.Threading.Tasks;

namespace VR.Tool.Core.Providers
{
    public interface IAuthTokenProvider
    {
        Task<string> GetAccessTokenAsync();
        Task<string> RefreshAccessTokenAsync();
    }
}
