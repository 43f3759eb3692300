/*
 * Declares four identical assembly-level attribute classes, one in each namespace. Each
 * constructor takes a namespace name and stores nothing, so the attribute carries no readable data
 * at run time. AllowMultiple = true lets one assembly apply it more than once.
 */
using System;

namespace vc.cppcli.attributes.d
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string namespaceName)
        {
        }
    }
}

namespace vc.cppcli.attributes.j
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string namespaceName)
        {
        }
    }
}

namespace vc.cppcli.attributes.ag
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string namespaceName)
        {
        }
    }
}

namespace vc.cppcli.attributes.k
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string namespaceName)
        {
        }
    }
}
