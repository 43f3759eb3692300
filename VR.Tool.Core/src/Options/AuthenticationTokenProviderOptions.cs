namespace VR.Tool.Core.Options;

/// <summary>
/// Settings of the token provider; the token request needs none, so it holds nothing yet.
/// </summary>
public class AuthenticationTokenProviderOptions
{
}
