/*
 * Named service that encrypts strings and decrypts cipher text back into strings.
 */
namespace Selvelix.Common.Services;
public interface ITextDataProtectionService
{
    string Name { get; }
    string Decrypt(string cipherText);
    string Encrypt(string input);
}
