using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using AccountRowManagerTypes;

namespace RowAttributeUnit
{
  /// <summary>
  /// Base of the row attributes: an attribute of a given kind that stands behind IRowAttribute.
  /// </summary>
  [TUnitName("RowAttributeUnit")]
  public class TCustomRowAttribute : IRowAttribute
  {
    internal TRowAttributeKind FKind;

    public TCustomRowAttribute(TRowAttributeKind aKind)
    {
      FKind = aKind;
    }

    public object GetInstance()
    {
      return this;
    }

    /// <summary>
    /// The id of the attribute's kind (the id its metadata is kept under); each attribute unit gives its own.
    /// </summary>
    public virtual string GetId()
    {
      return "";
    }

    /// <summary>A copy of the attribute for another attribute list (a copy of its values; a kind holding objects copies them too).</summary>
    public virtual TCustomRowAttribute CreateCopy()
    {
      return (TCustomRowAttribute)MemberwiseClone();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class __n16ce8390f21994e36c8d608e : __na21253d601aa31a4612b438b
    {
      static __n16ce8390f21994e36c8d608e()
      {
        __nb235c1e93c71e7796b98d39c = new __n16ce8390f21994e36c8d608e();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomRowAttribute).TypeHandle);
      }
      public __n16ce8390f21994e36c8d608e() { FInstanceTypeHandle = typeof(TCustomRowAttribute).TypeHandle; }
      public static __n16ce8390f21994e36c8d608e __nb235c1e93c71e7796b98d39c;
    }

    static TCustomRowAttribute()
    {
      RuntimeHelpers.RunClassConstructor(typeof(RowAttributeUnit.Units.RowAttributeUnit).TypeHandle);
    }
  }
}
