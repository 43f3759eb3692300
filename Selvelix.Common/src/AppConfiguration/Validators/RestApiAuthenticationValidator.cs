/*
 * Checks a loaded REST API authentication element against what its authentication type needs.
 * Basic needs a user name and exactly one of a password or an API token. Bearer needs an API token
 * and no user name or password. Any other type passes. Each error names the property's key in the
 * configuration file rather than the C# property.
 */
using Selvelix.Common.Helpers;

namespace Selvelix.Common.AppConfiguration.Validators;
/// <summary>
/// <see cref="ConfigurationValidatorBase" />
/// </summary>
public class RestApiAuthenticationValidator : ConfigurationValidatorBase
{
    /// <inheritdoc />
    public override bool CanValidate(Type type)
    {
        Guard.IsNotNull(type);

        // Types that the base validator accepts also count as validatable, but the pattern match
        // in Validate lets them pass without any check.
        return (type == typeof(RestApiAuthenticationConfigurationElement)) || base.CanValidate(type);
    }
    /// <inheritdoc />
    public override void Validate(object value)
    {
        if (value is RestApiAuthenticationConfigurationElement authentication)
            switch (authentication.Type)
            {
                case RestApiAuthenticationConfigurationElement.AuthenticationType.Basic:
                    if (string.IsNullOrWhiteSpace(authentication.UserName))
                        throw new ConfigurationErrorsException($"Basic authentication requires {GetConfigurationPropertyName(nameof(RestApiAuthenticationConfigurationElement.UserName))}!");

                    // Exclusive-or check: both blank fails and both set fails. For example, a
                    // password with a token throws, while a password with a whitespace-only token
                    // passes.
                    if (string.IsNullOrWhiteSpace(authentication.Password) && string.IsNullOrWhiteSpace(authentication.ApiToken) ||
                        !string.IsNullOrWhiteSpace(authentication.Password) && !string.IsNullOrWhiteSpace(authentication.ApiToken))
                        throw new ConfigurationErrorsException($"Basic authentication requires either {GetConfigurationPropertyName(nameof(RestApiAuthenticationConfigurationElement.Password))} or {GetConfigurationPropertyName(nameof(RestApiAuthenticationConfigurationElement.ApiToken))}!");

                    break;
                case RestApiAuthenticationConfigurationElement.AuthenticationType.Bearer:
                    if (string.IsNullOrWhiteSpace(authentication.ApiToken))
                        throw new ConfigurationErrorsException($"Bearer authentication requires {GetConfigurationPropertyName(nameof(RestApiAuthenticationConfigurationElement.ApiToken))}!");

                    // A user name or password that is only whitespace counts as empty here, as in
                    // the Basic checks.
                    if (!string.IsNullOrWhiteSpace(authentication.UserName))
                        throw new ConfigurationErrorsException($"Bearer authentication requires {GetConfigurationPropertyName(nameof(RestApiAuthenticationConfigurationElement.UserName))} to be empty or not used!");

                    if (!string.IsNullOrWhiteSpace(authentication.Password))
                        throw new ConfigurationErrorsException($"Bearer authentication requires {GetConfigurationPropertyName(nameof(RestApiAuthenticationConfigurationElement.Password))} to be empty or not used!");

                    break;
                // Any other authentication type is accepted without checking its credentials.
                default:
                    break;
            }
    }

    /// <summary>
    /// Reads the ConfigurationPropertyAttribute on the named property of the element and returns
    /// its Name, which is the key used in the configuration file.
    /// </summary>
    internal static string GetConfigurationPropertyName(string name) => TypeHelper
        .GetCustomAttributeForProperty<RestApiAuthenticationConfigurationElement, ConfigurationPropertyAttribute>(name, false)
        .Name;
}
