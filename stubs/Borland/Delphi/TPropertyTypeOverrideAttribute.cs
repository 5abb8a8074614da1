// Stand-in for Borland.Delphi's property type attributes: the Delphi type a property's accessors stand for, and the prefix of its type name.
using System;

namespace Borland.Delphi
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TPropertyTypeOverrideAttribute : Attribute
    {
        public readonly Type PropertyType;
        public TPropertyTypeOverrideAttribute(Type PropertyType) { this.PropertyType = PropertyType; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TPropertyTypeOverride_BefStrAttribute : Attribute
    {
        public readonly string Prefix;
        public TPropertyTypeOverride_BefStrAttribute(string Prefix) { this.Prefix = Prefix; }
    }
}
