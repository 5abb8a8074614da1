/*
 * Supplies the nested helper classes through which TCyveviaReport, its page-orientation and
 * page-margin lists, and the per-page entries in those lists can be created from a shared helper
 * object instead of a direct constructor call. Every helper here follows the same pattern. Its
 * instance constructor writes the target type's handle into FInstanceTypeHandle, and the list and
 * report helpers also point FClassParent at a parent helper object. Its static constructor creates
 * one helper instance, stores it in a static field, and only then forces the target type's static
 * constructor to run. Each virtual __n44d8890f883820620ec58307 method forwards its arguments
 * unchanged to the matching target constructor and returns the new object typed as object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using _TPageMarginsList_TBaseObj =
          AlreVia.TCyveviaReport.TPageMarginsList.TPageMarginsMMObj;
using _TPageOrientationList_TBaseObj =
          AlreVia.TCyveviaReport.TPageOrientationList.TPageOrientationObj;
using _TCyveviaReport_TBaseObj = AlreVia.TCyveviaReport.aq;

namespace AlreVia
{
    [TUnitName("AlreVia")]
    public partial class TCyveviaReport : RendableReportUnit.TRendableReport, ReportTypesUnit.IExportCyveviaReportData
    {
        #region Nested type: TPageOrientationList

        internal partial class TPageOrientationList : TObjectList
        {
            #region Nested type: TPageOrientationObj

            internal partial class TPageOrientationObj
            {
                #region Nested type: hz

                [
                  ComVisible(false), CLSCompliant(false)]
                public partial class hz : __na21253d601aa31a4612b438b
                {
                    /// <summary>
                    /// Helper for TPageOrientationObj; unlike the list helpers below, it does not
                    /// set FClassParent.
                    /// </summary>
                    public hz()
                    {
                        FInstanceTypeHandle = typeof(TPageOrientationObj).TypeHandle;
                    }
                    static hz()
                    {
                        // wt is assigned before the next line runs, so it already holds this
                        // helper when the TPageOrientationObj class constructor is forced.
                        wt = new hz();
                        // RunClassConstructor runs the TPageOrientationObj static constructor
                        // once; if it has already run, the call does nothing.
                        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPageOrientationObj).TypeHandle);
                    }
                    /// <summary>
                    /// Builds one orientation entry from a page sequence id, a page number and an
                    /// orientation, without checking any of them.
                    /// </summary>
                    public virtual object __n44d8890f883820620ec58307(string aPageSequenceId,
                                                  int aPageNo,
                                                  TPrinterOrientation aPageOrientation)
                    {
                        return new TPageOrientationObj(aPageSequenceId, aPageNo, aPageOrientation);
                    }
                }
                #endregion
            }
            #endregion

            #region Nested type: ht

            [
              ComVisible(false), CLSCompliant(false)]
            public partial class ht : TObjectList.__nbc038c68219c841419d8eb42
            {
                public ht()
                {
                    FInstanceTypeHandle = typeof(TPageOrientationList).TypeHandle;
                    // The parent is the object held in the static field of the TObjectList helper,
                    // which mirrors TPageOrientationList deriving from TObjectList.
                    FClassParent = TObjectList.__nbc038c68219c841419d8eb42.__nb235c1e93c71e7796b98d39c;
                }
                static ht()
                {
                    // wn is filled before the TPageOrientationList class constructor is forced to
                    // run.
                    wn = new ht();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPageOrientationList).TypeHandle);
                }
                /// <summary>
                /// The orientation passed here becomes the list's default; the list needs one at
                /// construction.
                /// </summary>
                public virtual object __n44d8890f883820620ec58307(TPrinterOrientation defaultPageOrientation)
                {
                    return new TPageOrientationList(defaultPageOrientation);
                }
            }

            #endregion
        }
        #endregion

        #region Nested type: TPageMarginsList

        internal partial class TPageMarginsList : TObjectList
        {
            #region Nested type: TPageMarginsMMObj

            internal partial class TPageMarginsMMObj
            {
                #region Nested type: ia

                [
                  ComVisible(false), CLSCompliant(false)]
                public partial class ia : __na21253d601aa31a4612b438b
                {
                    /// <summary>
                    /// Helper for TPageMarginsMMObj; like hz, it leaves FClassParent unset.
                    /// </summary>
                    public ia()
                    {
                        FInstanceTypeHandle = typeof(TPageMarginsMMObj).TypeHandle;
                    }
                    static ia()
                    {
                        // wu is stored first, so it is already set when the TPageMarginsMMObj
                        // class constructor is forced on the next line.
                        wu = new ia();
                        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPageMarginsMMObj).TypeHandle);
                    }
                    /// <summary>
                    /// Builds one margins entry from a page sequence id, a page number and a
                    /// TPageMarginsMM value.
                    /// </summary>
                    public virtual object __n44d8890f883820620ec58307(string aPageSequenceId,
                                                  int aPageNo,
                                                  ReportTypesUnit.TPageMarginsMM aPageMargins)
                    {
                        return new TPageMarginsMMObj(aPageSequenceId, aPageNo, aPageMargins);
                    }
                }
                #endregion
            }
            #endregion

            #region Nested type: hu

            [
              ComVisible(false), CLSCompliant(false)]
            public partial class hu : TObjectList.__nbc038c68219c841419d8eb42
            {
                public hu()
                {
                    FInstanceTypeHandle = typeof(TPageMarginsList).TypeHandle;
                    // Links to the same TObjectList helper object that ht uses, in step with
                    // TPageMarginsList deriving from TObjectList.
                    FClassParent = TObjectList.__nbc038c68219c841419d8eb42.__nb235c1e93c71e7796b98d39c;
                }
                static hu()
                {
                    // wo holds the single hu instance before the TPageMarginsList class
                    // constructor is forced.
                    wo = new hu();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPageMarginsList).TypeHandle);
                }
                /// <summary>
                /// The margins passed here are handed to the list as its default margins.
                /// </summary>
                public virtual object __n44d8890f883820620ec58307(ReportTypesUnit.TPageMarginsMM defaultMargins)
                {
                    return new TPageMarginsList(defaultMargins);
                }
            }
            #endregion
        }
        #endregion

        #region Nested type: aq

        [ComVisible(false), CLSCompliant(false)]
        public partial class aq : RendableReportUnit.TRendableReport.ar
        {
            /// <summary>
            /// Registers TCyveviaReport with the TRendableReport metaclass pq as its parent,
            /// matching the class inheritance.
            /// </summary>
            public aq()
            {
                FInstanceTypeHandle = typeof(TCyveviaReport).TypeHandle;
                FClassParent = RendableReportUnit.TRendableReport.ar.pq;
            }
            /// <summary>
            /// Stores the singleton in pp and forces the TCyveviaReport static constructor.
            /// </summary>
            static aq()
            {
                pp = new aq();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCyveviaReport).TypeHandle);
            }
            /// <summary>
            /// ReportName carries an empty-string default value attribute, and all three arguments
            /// reach the TCyveviaReport constructor unchanged. This method has one more parameter
            /// than the two-parameter method in the base helper ar, so it is an overload beside
            /// that one, not an override of it.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(object ReportGeneratorManager,
                                                              DataProviderInterfaceUnit.IDataProvider DataProvider,
                                                              [DefaultParameterValue("")] string ReportName)
            {
                return new TCyveviaReport(ReportGeneratorManager, DataProvider, ReportName);
            }
        }
        #endregion
    }
}
