/*
 * Base for configuration elements whose properties read and write values by the XML name in their
 * ConfigurationProperty attribute. That name is looked up from the calling property's name through
 * CallerMemberName. After deserialization, child elements that were absent from the source XML are
 * set to null.
 */
using System.Configuration;
using System.Runtime.CompilerServices;
using Selvelix.Common.Extensions;

namespace Selvelix.Common.AppConfiguration;

public abstract class ConfigurationElementBase : ConfigurationElement
{
    /// <summary>
    /// Sets to null sub-elements of current element that were not present in source xml
    /// </summary>
    protected override void PostDeserialize()
    {
        foreach (ConfigurationProperty prop in Properties)
        {
            var subElement = this[prop] as ConfigurationElement;
            if (subElement != null && !subElement.ElementInformation.IsPresent)
            {
                this[prop] = null;
            }
        }

        base.PostDeserialize();
    }

    /// <summary>
    /// Works only when called from inside a property that carries ConfigurationPropertyAttribute,
    /// because the caller's member name is the name looked up.
    /// </summary>
    protected T Get<T>([CallerMemberName] string name = "")
    {
        return (T)this[GetKeyName(name)];
    }

    protected void Set<T>(T value, [CallerMemberName] string name = "")
    {
        this[GetKeyName(name)] = value;
    }

    protected string GetKeyName(string name)
    {
        return this.GetCustomAttributeForProperty<ConfigurationPropertyAttribute>(name).Name;
    }
}
