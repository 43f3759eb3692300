namespace Selvelix.Common.AppConfiguration.Validators;
/// <summary>
/// <see cref="ConfigurationValidatorAttribute" />
/// </summary>
public sealed class RestApiAuthenticationValidatorAttribute : ConfigurationValidatorAttribute
{
    /// <summary>
    /// <see cref="ConfigurationValidatorAttribute" />
    /// </summary>
    public RestApiAuthenticationValidatorAttribute() : base(typeof(RestApiAuthenticationValidator))
    {
    }
}
