/*
 * Reads translations from compiled .resx resources through a ResourceManager built from a base
 * name and an assembly. Both lookups resolve the key against the current UI culture and fill the
 * string's placeholders with string.Format. FindTranslation returns null for an unknown key, while
 * GetTranslation throws DoesNotExistException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Selvelix.Common.Helpers;
using Selvelix.Common.Exceptions;

namespace Selvelix.WPF.Utils.Localization;

public class ResxTranslationProvider : ITranslationProvider
{
    private readonly string _baseName;
    private readonly Assembly _assembly;
    private readonly ResourceManager _resourceManager;

    public ResxTranslationProvider(string baseName, Assembly assembly)
    {
        _baseName = baseName;
        _assembly = assembly;
        _resourceManager = new ResourceManager(baseName, assembly);
    }

    /// <summary>
    /// Uses the type's full name as the base name. For example, a resource class Foo.Strings looks
    /// for Foo.Strings resources in that type's own assembly.
    /// </summary>
    public ResxTranslationProvider(Type type)
        : this(type.FullName ?? throw new ArgumentNullException("FullName"), type.Assembly)
    {
    }

    public IEnumerable<CultureInfo> Languages => ResourceManagerHelper.GetAvailableCultures(_baseName, _assembly);

    public string? FindTranslation(string key, params object[] args)
    {
        var translation = _resourceManager.GetString(key);
        if (translation == null)
        {
            return null;
        }
        return string.Format(translation, args);
    }

    public string GetTranslation(string key, params object[] args)
    {
        var translation = _resourceManager.GetString(key);
        if (translation == null)
        {
            throw new DoesNotExistException("Translation for key " + key + " does not exist!");
        }
        return string.Format(translation, args);
    }
}
