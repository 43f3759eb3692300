/*
 * Supplies two URIs: one for the download service and one for the authentication token provider.
 */
using System;

namespace VR.Tool.Core.Providers
{
    public interface IAddressProvider
    {
        Uri DownloadServiceUri { get; }
        Uri AuthenticationTokenProviderUri { get; }
    }
}
