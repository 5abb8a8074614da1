using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace RowAttributeUnit
{
  /// <summary>
  /// Base of the metadata a row manager keeps per attribute kind (by the kind's id). The owner
  /// answers its questions through Notifier; WriteData stores it in the row manager's XML.
  /// </summary>
  [TUnitName("RowAttributeUnit")]
  public class TCustomRowAttributeMetaData : IRowAttributeMetaData
  {
    internal string FId;
    internal TRowAttributeMetaDataNotifier FNotifier;

    public TCustomRowAttributeMetaData(string aId)
    {
      FId = aId;
    }

    public TRowAttributeMetaDataNotifier Notifier
    {
      get { return FNotifier; }
      set { FNotifier = value; }
    }

    public object GetInstance()
    {
      return this;
    }

    public virtual void WriteData(AccountRowManagerXml.IXMLAttributeMetaData XMLAttributeMetaData)
    {
    }

    [ComVisible(false), CLSCompliant(false)]
    public class __na56a28e868ee2f168bbf058f : __na21253d601aa31a4612b438b
    {
      static __na56a28e868ee2f168bbf058f()
      {
        __nb235c1e93c71e7796b98d39c = new __na56a28e868ee2f168bbf058f();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomRowAttributeMetaData).TypeHandle);
      }
      public __na56a28e868ee2f168bbf058f() { FInstanceTypeHandle = typeof(TCustomRowAttributeMetaData).TypeHandle; }
      public static __na56a28e868ee2f168bbf058f __nb235c1e93c71e7796b98d39c;
    }

    static TCustomRowAttributeMetaData()
    {
      RuntimeHelpers.RunClassConstructor(typeof(RowAttributeUnit.Units.RowAttributeUnit).TypeHandle);
    }
  }
}
