/*
 * Configuration section counterpart of ConfigurationElementBase. Get and Set resolve the XML
 * attribute name from the calling property's ConfigurationPropertyAttribute, and PostDeserialize
 * nulls out child elements not written in the source XML.
 */
using System.Configuration;
using System.Runtime.CompilerServices;
using Selvelix.Common.Extensions;

namespace Selvelix.Common.AppConfiguration;

public abstract class ConfigurationSectionBase : ConfigurationSection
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
                // Afterwards callers see null for a missing child element instead of an element
                // filled with defaults.
                this[prop] = null;
            }
        }

        base.PostDeserialize();
    }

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
