// Stand-in for Borland.Vcl's OleVariantAttribute: marks a parameter or result that holds a variant.
using System;

namespace Borland.Vcl
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class OleVariantAttribute : Attribute
    {
    }
}
