/*
 * REST endpoint configuration with a required baseUri string and an optional authentication child
 * element checked by RestApiAuthenticationValidator. When that child is absent from the XML, the
 * base PostDeserialize sets Authentication to null.
 */
using System.Configuration;
using Selvelix.Common.AppConfiguration.Validators;

namespace Selvelix.Common.AppConfiguration;

public class RestApiEndpointConfigurationElement : ConfigurationElementBase
{
    [ConfigurationProperty("baseUri", DefaultValue = "", IsRequired = true)]
    public string BaseUri
    {
        get { return this.Get<string>(); }
        set { this.Set(value); }
    }

    [ConfigurationProperty("authentication", DefaultValue = null, IsRequired = false)]

    [RestApiAuthenticationValidator]
    public RestApiAuthenticationConfigurationElement Authentication
    {
        get { return this.Get<RestApiAuthenticationConfigurationElement>(); }
        set { this.Set(value); }
    }
}
