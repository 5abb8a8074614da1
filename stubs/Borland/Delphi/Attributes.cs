// Stand-in for Borland.Delphi's compiler attributes (unit names, method kinds, type aliases, short strings).
using System;

namespace Borland.Delphi
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TUnitNameAttribute : Attribute
    {
        public readonly string UnitName;
        public TUnitNameAttribute(string UnitName) { this.UnitName = UnitName; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TMethodAttribute : Attribute
    {
        public readonly uint Kind;
        public TMethodAttribute(uint Kind) { this.Kind = Kind; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TAliasTypeAttribute : Attribute
    {
        public readonly Type AliasType;
        public TAliasTypeAttribute(Type AliasType) { this.AliasType = AliasType; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TShortStringAttribute : Attribute
    {
        public readonly int Size;
        public TShortStringAttribute(int Size) { this.Size = Size; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class IInterfaceAttribute : Attribute
    {
    }
}

namespace Borland.Delphi
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TIdentifierAttribute : System.Attribute
    {
        public readonly string Identifier;
        public TIdentifierAttribute(string Identifier) { this.Identifier = Identifier; }
    }
}

namespace Borland.Delphi
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TResourceKeyStringAttribute : System.Attribute
    {
    }

    /// <summary>Marks a Delphi record compiled as a .NET struct.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TRecordAttribute : Attribute
    {
    }

    /// <summary>The Delphi type of a record's field ("DelphiType: TStringList").</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TFieldAttribute : Attribute
    {
        public readonly string Description;
        public TFieldAttribute(string Description) { this.Description = Description; }
    }
}
