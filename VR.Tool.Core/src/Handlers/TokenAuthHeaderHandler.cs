/*
 * A pipeline handler that puts a Bearer Authorization header on each outgoing request and then
 * hands the request to the inner handler.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Threading;
using VR.Tool.Core.Providers;

namespace VR.Tool.Core.Handlers
{
    /// <summary>
    /// Defines provider for <see cref="HttpMessageHandler"/> which retrieves authentication token and assigns the required headers
    /// </summary>
    public class TokenAuthHeaderHandler : DelegatingHandler
    {
        private readonly IAuthTokenProvider _tokenProvider;

        public TokenAuthHeaderHandler(IAuthTokenProvider tokenProvider)
        {
            _tokenProvider = tokenProvider;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // A token is requested from the provider for each request and is not cached here, so
            // any caching or refresh belongs to the provider; an Authorization header already on
            // the request is overwritten.
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await _tokenProvider.GetAccessTokenAsync());
            return await base.SendAsync(request, cancellationToken);
        }
    }
}
