/*
 * Assembly-level attribute that may be applied many times; its constructor takes a namespace name
 * and keeps nothing.
 */
using System;

namespace vc.cppcli.attributes.i
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        // Methods
        public CppInlineNamespaceAttribute(string namespaceName)
        {
        }
    }
}
