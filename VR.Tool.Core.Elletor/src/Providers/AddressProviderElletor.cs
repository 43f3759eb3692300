using Microsoft.Extensions.Configuration;
using VR.Tool.Core.Providers;

namespace VR.Tool.Core.Elletor.Providers
{
    /// <summary>
    /// Addresses of the Elletor update server, read from the settings section named after this class.
    /// </summary>
    public class AddressProviderElletor : IAddressProvider
    {
        public AddressProviderElletor(IConfiguration configuration)
        {
            var section = configuration.GetSection(nameof(AddressProviderElletor));
            DownloadServiceUri = new Uri(section[nameof(DownloadServiceUri)]!);
            AuthenticationTokenProviderUri = new Uri(section[nameof(AuthenticationTokenProviderUri)]!);
        }

        public Uri DownloadServiceUri { get; }
        public Uri AuthenticationTokenProviderUri { get; }
    }
}
