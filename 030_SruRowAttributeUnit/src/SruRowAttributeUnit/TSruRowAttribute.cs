using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using AccountRowManagerTypes;
using AccountRowManager;
using AccountRowManager.RowAttributes;
using RowAttributeUnit;
using RowAttributeFactoryUnit;

namespace SruRowAttributeUnit
{
    /// <summary>
    /// Serializable, so attributes of this type can go through .NET runtime serialization.
    /// </summary>
    [Serializable()]
    public class TSruRowAttribute : TCustomRowAttribute
    {
        public TSruRowAttribute(TRowAttributeKind aKind, TSruRowAttributeKind aSruRowAttributeKind)
            : base(aKind)
        {}
    }
}
