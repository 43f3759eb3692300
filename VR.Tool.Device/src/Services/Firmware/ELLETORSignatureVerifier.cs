/*
 * Checks an RSA signature over a byte array. The embedded DER public key is imported, the data is
 * hashed with SHA-256, and that hash is verified with PKCS#1 v1.5 padding. A signature that does
 * not match returns false. Any exception from key import, hashing or verification is wrapped in an
 * InvalidOperationException.
 */
using System.Security.Cryptography;
using VR.Tool.Common.Attributes;

namespace VR.Tool.Device.Services.Firmware;

[InfinitusTool]
public static class ELLETORSignatureVerifier
{
    public static bool VerifySignature(byte[] data, byte[] signature)
    {
        try
        {
            using var rsa = RSA.Create();
            rsa.ImportSubjectPublicKeyInfo(_rsa_pub_der, out _);

            using var sha = SHA256.Create();

            var hash = sha.ComputeHash(data);

            return rsa.VerifyHash(hash, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
        catch (Exception e)
        {
            throw new InvalidOperationException("Cannot verify signature.", e);
        }
    }

    // Placeholder: DER-encoded RSA public key (SubjectPublicKeyInfo).
    private static readonly byte[] _rsa_pub_der =
    {
        0x00
    };
}
