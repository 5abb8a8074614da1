/*
 * Provides a class-reference object whose virtual Create builds a TBasExportReadEntry from an XML
 * index node and storage metadata, so holders of the reference can construct entries without
 * naming the type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using StorageTypes;
using StorageXmlIndexUnit;

namespace TransferAnnualAccountUnit
{
    [TUnitName("TransferAnnualAccountUnit")]
    public partial class TBasExportReadEntry : TStorageReadEntry
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new partial class xo : TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363
    {
      public xo()
      {
        // Ties this reference to TBasExportReadEntry and to its parent's reference object.
        this.FInstanceTypeHandle = typeof (TBasExportReadEntry).TypeHandle;
        this.FClassParent = TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363.__nb235c1e93c71e7796b98d39c;
      }

      static xo()
      {
        // Stores one shared reference in cfa, then runs TBasExportReadEntry's static
        // initialization.
        cfa = new TBasExportReadEntry.xo();
        RuntimeHelpers.RunClassConstructor(typeof (TBasExportReadEntry).TypeHandle);
      }

      public virtual object Create(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
      {
        return (object) new TBasExportReadEntry(aIndexNode, MetaData);
      }
    }
    }
}
