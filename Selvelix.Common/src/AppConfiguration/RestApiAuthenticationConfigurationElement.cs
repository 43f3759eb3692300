/*
 * Authentication settings for a REST endpoint. A required type attribute is parsed into
 * AuthenticationType by the generic enum converter. Optional userName, password and apiToken
 * strings default to empty. Nothing in this element ties the filled-in strings to the chosen type.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using Selvelix.Common.AppConfiguration.TypeConverters;

namespace Selvelix.Common.AppConfiguration;

public sealed class RestApiAuthenticationConfigurationElement : ConfigurationElementBase
{
    [ConfigurationProperty("type", DefaultValue = AuthenticationType.Basic, IsRequired = true)]
    [TypeConverter(typeof(EnumConfigurationConverter<AuthenticationType>))]
    public AuthenticationType Type
    {
        get { return this.Get<AuthenticationType>(); }
        set { this.Set(value); }
    }

    [ConfigurationProperty("userName", DefaultValue = "", IsRequired = false)]
    public string UserName
    {
        get { return this.Get<string>(); }
        set { this.Set(value); }
    }

    [ConfigurationProperty("password", DefaultValue = "", IsRequired = false)]
    public string Password
    {
        get { return this.Get<string>(); }
        set { this.Set(value); }
    }

    [ConfigurationProperty("apiToken", DefaultValue = "", IsRequired = false)]
    public string ApiToken
    {
        get { return this.Get<string>(); }
        set { this.Set(value); }
    }

    /// <summary>
    /// Nested, so it is referenced as RestApiAuthenticationConfigurationElement.AuthenticationType;
    /// Basic is member 0 and the declared default of Type.
    /// </summary>
    public enum AuthenticationType
    {
        Basic,
        Bearer
    }
}
