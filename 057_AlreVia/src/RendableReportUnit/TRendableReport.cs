/*
 * Holds the nested helpers for the abstract TRendableReport, for its external-document list and
 * for that list's entries. Each records its target type handle, fills a static field with its one
 * shared instance before forcing the target's class constructor, and offers a virtual
 * __n44d8890f883820620ec58307 factory. The list helper hv also links FClassParent to the
 * TObjectList helper's shared object. The report helper ar returns null from its factory because
 * TRendableReport is abstract; report helpers of derived classes, such as aq, supply factories
 * that do construct.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;
using ReportTypesUnit;
using _TExternalDocumentList_TBaseObj = RendableReportUnit.TRendableReport.TExternalDocumentList.TExternalDocumentObj;
using _TRendableReport_TBaseObj = RendableReportUnit.TRendableReport.ar;

namespace RendableReportUnit
{
    [TUnitName("RendableReportUnit")]
    public abstract partial class TRendableReport : IRendableReportData, IRendableReportContainer, IDisposable
    {
        #region Nested type: TExternalDocumentList

        public partial class TExternalDocumentList : TObjectList
        {
            #region Nested type: TExternalDocumentObj

            internal partial class TExternalDocumentObj
            {
                [
                  ComVisible(false), CLSCompliant(false)]
                public partial class ib : __na21253d601aa31a4612b438b
                {
                    /// <summary>
                    /// Helper for TExternalDocumentObj; it sets no FClassParent.
                    /// </summary>
                    public ib()
                    {
                        FInstanceTypeHandle = typeof(TExternalDocumentObj).TypeHandle;
                    }
                    static ib()
                    {
                        // wv is filled before the TExternalDocumentObj class constructor is forced
                        // to run.
                        wv = new ib();
                        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TExternalDocumentObj).TypeHandle);
                    }
                    /// <summary>
                    /// Creates one external-document entry from a page sequence id, a page number
                    /// and a PDF file name, passing them through unchanged.
                    /// </summary>
                    public virtual object __n44d8890f883820620ec58307(string aPageSequenceId,
                                                  int aPageNo,
                                                  string aExternalPdfFileName)
                    {
                        return new TExternalDocumentObj(aPageSequenceId, aPageNo, aExternalPdfFileName);
                    }
                }
            }
            #endregion

            #region Nested type: hv

            [
              ComVisible(false), CLSCompliant(false)]
            public partial class hv : TObjectList.__nbc038c68219c841419d8eb42
            {
                public hv()
                {
                    FInstanceTypeHandle = typeof(TExternalDocumentList).TypeHandle;
                    // The parent is the shared TObjectList helper object, matching
                    // TExternalDocumentList deriving from TObjectList.
                    FClassParent = TObjectList.__nbc038c68219c841419d8eb42.__nb235c1e93c71e7796b98d39c;
                }
                static hv()
                {
                    // wp holds the hv instance before the TExternalDocumentList class constructor
                    // is forced.
                    wp = new hv();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TExternalDocumentList).TypeHandle);
                }
                public virtual object __n44d8890f883820620ec58307()
                {
                    // Takes no arguments, unlike the orientation and margin lists, which need a
                    // default value.
                    return new TExternalDocumentList();
                }
            }
            #endregion
        }
        #endregion

        #region Nested type: ar

        [ComVisible(false), CLSCompliant(false)]
        public partial class ar : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Base metaclass for renderable reports. TCyveviaReport's metaclass uses pq as its
            /// parent.
            /// </summary>
            public ar()
            {
                FInstanceTypeHandle = typeof(TRendableReport).TypeHandle;
            }
            static ar()
            {
                // pq is assigned before the TRendableReport class constructor is forced to run.
                pq = new ar();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRendableReport).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307(object ReportGeneratorManager,
                                                              DataProviderInterfaceUnit.IDataProvider DataProvider)
            {
                // Always returns null: TRendableReport is abstract and cannot be constructed, so
                // creation has to go through a derived helper such as aq.
                return null;
            }
        }
        #endregion
    }
}
