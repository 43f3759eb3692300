using System.Net.Http;
using VR.Tool.Core.Constants;

namespace VR.Tool.Core.Providers;

/// <summary>
/// Fetches the download server's access token from the token provider's "access-token" address and
/// keeps it until a refresh is asked for. The response body is the token itself.
/// </summary>
public class AuthTokenProvider : IAuthTokenProvider
{
    private readonly HttpClient _httpClient;
    private readonly Uri _accessTokenUri;
    private string? _accessToken;

    public AuthTokenProvider(HttpClient httpClient, IAddressProvider addressProvider)
    {
        _httpClient = httpClient;
        _accessTokenUri = new Uri(addressProvider.AuthenticationTokenProviderUri, DownloadServerConstants.AccessToken);
    }

    public async Task<string> GetAccessTokenAsync()
    {
        return _accessToken ?? await RefreshAccessTokenAsync();
    }

    /// <summary>
    /// Throws HttpRequestException when the provider refuses; the kept token is then left as it was.
    /// </summary>
    public async Task<string> RefreshAccessTokenAsync()
    {
        var accessToken = (await _httpClient.GetStringAsync(_accessTokenUri)).Trim();
        _accessToken = accessToken;
        return accessToken;
    }
}
