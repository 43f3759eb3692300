using Microsoft.Extensions.Configuration;
using VR.Tool.Core.Providers;

namespace VR.Tool.Core.Dorranix.Providers;

/// <summary>
/// Addresses of the Dorranix update server, read from the settings section named after this class.
/// </summary>
public class AddressProviderDorranix : IAddressProvider
{
  public AddressProviderDorranix(IConfiguration configuration)
  {
    var section = configuration.GetSection(nameof(AddressProviderDorranix));
    DownloadServiceUri = new Uri(section[nameof(DownloadServiceUri)]!);
    AuthenticationTokenProviderUri = new Uri(section[nameof(AuthenticationTokenProviderUri)]!);
  }

  public Uri DownloadServiceUri { get; }
  public Uri AuthenticationTokenProviderUri { get; }
}
