/*
 * Configuration element collections. The generic form creates each new TItemType with its
 * parameterless constructor and keys every element by the KeySelector that a subclass supplies.
 * The non-generic base adds only a public Clear.
 */
using System;
using System.Configuration;

namespace Selvelix.Common.AppConfiguration;

public abstract class BaseConfigurationElementCollection : ConfigurationElementCollection
{
    public void Clear()
    {
        BaseClear();
    }
}

public abstract class BaseConfigurationElementCollection<TItemType> : BaseConfigurationElementCollection
    where TItemType : ConfigurationElement, new()
{
    /// <summary>
    /// Casts the stored element back to TItemType; the cast succeeds because CreateNewElement only
    /// ever builds TItemType.
    /// </summary>
    public TItemType this[int idx] => (TItemType)BaseGet(idx);

    public void Add(TItemType configurationElement)
    {
        BaseAdd(configurationElement);
    }

    protected sealed override ConfigurationElement CreateNewElement()
    {
        return new TItemType();
    }

    protected sealed override object GetElementKey(ConfigurationElement element)
    {
        return KeySelector((TItemType)element);
    }

    protected sealed override bool IsElementName(string elementName)
    {
        return base.IsElementName(elementName);
    }

    /// <summary>
    /// Each subclass supplies this to pick the value that GetElementKey returns as an element's
    /// key.
    /// </summary>
    protected abstract Func<TItemType, object> KeySelector { get; }
}
