// Stand-in for more of Borland.Delphi's compiler attributes (set element types, Extended reals) and the set-type marker base.
using System;

namespace Borland.Delphi
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TSetElementTypeAttribute : Attribute
    {
        public readonly Type ElementType;
        public TSetElementTypeAttribute(Type ElementType) { this.ElementType = ElementType; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ExtendedAttribute : Attribute
    {
    }

    /// <summary>Base of the marker classes the compiler emits for named set and subrange types.</summary>
    public class TUniqueTypeModifier
    {
    }
}
