/*
 * Attribute placed at most once on a field or property, not inherited, that carries an optional
 * Title string.
 */
using System;

namespace Selvelix.Common.Attributes;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
public sealed class FrontEndAttribute : Attribute
{
    private string _title;

    public FrontEndAttribute() { }

    public string Title
    {
        get { return _title; }
        set { _title = value; }
    }
}
