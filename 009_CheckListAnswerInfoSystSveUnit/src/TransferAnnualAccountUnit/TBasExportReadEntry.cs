using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using StorageTypes;
using StorageXmlIndexUnit;

namespace TransferAnnualAccountUnit
{
    [TUnitName("TransferAnnualAccountUnit")]
    public class TBasExportReadEntry : TStorageReadEntry
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new class xo : TStorageReadEntry.xo
    {
      public xo()
      {
        this.FInstanceTypeHandle = typeof (TBasExportReadEntry).TypeHandle;
        // Chains this class object to TStorageReadEntry's class object.
        this.FClassParent = TStorageReadEntry.xo.Instance;
      }

      static xo()
      {
        cfa = new TBasExportReadEntry.xo();
        // Forces the outer class's static initializer to run when this class object first
        // initializes.
        RuntimeHelpers.RunClassConstructor(typeof (TBasExportReadEntry).TypeHandle);
      }

      /// <summary>
      /// Each call builds a new entry, passing both arguments through unchanged.
      /// </summary>
      public override object Create(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
      {
        return (object) new TBasExportReadEntry(aIndexNode, MetaData);
      }
    }
    }
}
