/*
 * Looks up one certificate by thumbprint in the given store, which is opened read-only and closed
 * when the method returns.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Selvelix.Common.Helpers;

public static class CertificateHelper
{
    public static X509Certificate2 FindByThumbprint(string thumbprint, StoreName storeName, StoreLocation storeLocation)
    {
        Guard.IsNotNull(thumbprint);

        using X509Store store = new X509Store(storeName, storeLocation);

        store.Open(OpenFlags.ReadOnly);

        // The true argument limits matches to valid certificates; zero matches or several matches
        // both throw ArgumentException.
        var certificates = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, true);

        if (certificates is null || certificates.Count != 1)
        {
            throw new ArgumentException($"Certificate with thumbprint '{thumbprint}' not found in '{storeLocation}/{storeName}'");
        }

        return (X509Certificate2)certificates.Cast<X509Certificate>().Single();
    }
}
