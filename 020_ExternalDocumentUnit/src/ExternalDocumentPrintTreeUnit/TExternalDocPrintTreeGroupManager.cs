using System;
using System.Runtime.InteropServices;

namespace ExternalDocumentPrintTreeUnit
{
    /// <summary>The group of the print tree that the documents attached to the audit document are printed in.</summary>
    [Borland.Delphi.TUnitName("ExternalDocumentPrintTreeUnit")]
    public class TExternalDocPrintTreeGroupManager
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TExternalDocPrintTreeGroupManager).TypeHandle;
            }

            public virtual string GroupId()
            {
                return "external-documents";
            }
        }
    }
}
