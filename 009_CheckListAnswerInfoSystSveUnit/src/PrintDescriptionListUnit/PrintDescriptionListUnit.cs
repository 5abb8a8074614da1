/*
 * Defines four description-and-list printouts, each a TPrintAI_Base subclass whose nested
 * meta-class renders the body and builds the printout. The four bodies differ only in the caption
 * file they load. Each prints the descriptiontext-memo value under caption 0 when a caption exists
 * and __n5c13c701d68c16d38d30a747 against "" is nonzero. Each then hands its captions to
 * TPrintAI_Base.PrintBottomListEndless from index 1, frees the caption list, and prints the
 * attachment list. Every meta-class links to TPrintAI_Base.wp.cbs as its parent.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace PrintDescriptionListUnit
{
    /// <summary>
    /// Printout whose captions come from AI_Friendship.txt.
    /// </summary>
    [TUnitName("PrintDescriptionListUnit")]
    public class TPrintAI_Friendship : TPrintAI_Base
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class wt : TPrintAI_Base.wp
        {
            /// <summary>
            /// Singleton meta-object, created before the static constructor forces the outer
            /// class's static setup to run.
            /// </summary>
            static public new wt cbw;
            static wt ()
            {
                cbw = new PrintDescriptionListUnit.TPrintAI_Friendship.wt();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_Friendship).TypeHandle);
            }
            public wt ()
            {
                FInstanceTypeHandle = typeof(TPrintAI_Friendship).TypeHandle;
                // Reading TPrintAI_Base.wp.cbs runs the base meta-class's static constructor if
                // needed, so the parent link is set.
                FClassParent = TPrintAI_Base.wp.cbs;
            }
            /// <summary>
            /// The memo comes before the bottom list, and the attachment list is printed only after
            /// the caption list is freed.
            /// </summary>
            override public void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                TStringList lines;
                string description;
                lines = new TStringList ();
                try
                {
                    // The file name is the only difference from the three sibling printouts.
                    AuditPrint.Units.AuditPrint.FillStringListFromFile (lines, "AI_Friendship.txt");
                    var mdmodel = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                    string address = BasicAddress + "/" + "descriptiontext-memo";
                    var modelwithaddress = mdmodel.GetModelWithAddress (address);
                    // The cast throws if the node at that address is not a string model.
                    var strmodel = (MvModelUnit.TStrMd) (modelwithaddress);
                    description = strmodel.Value;
                    
                    // The count check comes first, so an empty caption file skips the memo instead
                    // of failing on lines[0].
                    if ((lines.Count > 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (description, "") != 0))
                        Report.PrintMemo (lines [0], description);
                    
                    // Starts at caption index 1, past the memo heading. The helper gets this
                    // meta-object, the base address, the full list and the report.
                    TPrintAI_Base.PrintBottomListEndless (this, BasicAddress, lines, 1, Report);
                }
                finally
                {
                    // Freed in finally, so the list is released even if a model lookup or cast
                    // throws.
                    lines.Free ();
                }
                // Sits outside the try, so it is skipped when the body throws.
                Report.PrintAttachmentList (MvFormItemMd);
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Builds the Friendship printout from the given name, storage unit, form item and
                // address.
                return new PrintDescriptionListUnit.TPrintAI_Friendship (ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
    /// <summary>
    /// Printout whose captions come from AI_Fright.txt. Its wiring is identical to the Friendship
    /// class.
    /// </summary>
    [TUnitName("PrintDescriptionListUnit")]
    public class TPrintAI_Fright : TPrintAI_Base
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class wu : TPrintAI_Base.wp
        {
            /// <summary>
            /// Singleton meta-object for TPrintAI_Fright.
            /// </summary>
            static public new wu cbx;
            static wu ()
            {
                cbx = new PrintDescriptionListUnit.TPrintAI_Fright.wu();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_Fright).TypeHandle);
            }
            public wu ()
            {
                FInstanceTypeHandle = typeof(TPrintAI_Fright).TypeHandle;
                FClassParent = TPrintAI_Base.wp.cbs;
            }
            /// <summary>
            /// Same steps as the Friendship body; only the caption file differs.
            /// </summary>
            override public void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                TStringList lines;
                string description;
                lines = new TStringList ();
                try
                {
                    AuditPrint.Units.AuditPrint.FillStringListFromFile (lines, "AI_Fright.txt");
                    var mdmodel = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                    string address = BasicAddress + "/" + "descriptiontext-memo";
                    var modelwithaddress = mdmodel.GetModelWithAddress (address);
                    var strmodel = (MvModelUnit.TStrMd) (modelwithaddress);
                    description = strmodel.Value;
                    
                    // Both conditions must hold: no caption, or a zero result from the check on
                    // the description, skips the memo.
                    if ((lines.Count > 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (description, "") != 0))
                        Report.PrintMemo (lines [0], description);
                    
                    TPrintAI_Base.PrintBottomListEndless (this, BasicAddress, lines, 1, Report);
                }
                finally
                {
                    // Released whether or not the steps above throw.
                    lines.Free ();
                }
                Report.PrintAttachmentList (MvFormItemMd);
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Builds the Fright printout from the same four arguments.
                return new PrintDescriptionListUnit.TPrintAI_Fright (ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
    /// <summary>
    /// Printout whose captions come from AI_SelfInterest.txt.
    /// </summary>
    [TUnitName("PrintDescriptionListUnit")]
    public class TPrintAI_SelfInterest : TPrintAI_Base
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class wv : TPrintAI_Base.wp
        {
            /// <summary>
            /// Singleton meta-object for TPrintAI_SelfInterest.
            /// </summary>
            static public new wv cby;
            static wv ()
            {
                cby = new PrintDescriptionListUnit.TPrintAI_SelfInterest.wv();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_SelfInterest).TypeHandle);
            }
            public wv ()
            {
                FInstanceTypeHandle = typeof(TPrintAI_SelfInterest).TypeHandle;
                FClassParent = TPrintAI_Base.wp.cbs;
            }
            /// <summary>
            /// Same steps as its siblings: load captions, optional memo, bottom list from index 1,
            /// free, then attachments.
            /// </summary>
            override public void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                TStringList lines;
                string description;
                lines = new TStringList ();
                try
                {
                    AuditPrint.Units.AuditPrint.FillStringListFromFile (lines, "AI_SelfInterest.txt");
                    var mdmodel = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                    string address = BasicAddress + "/" + "descriptiontext-memo";
                    var modelwithaddress = mdmodel.GetModelWithAddress (address);
                    var strmodel = (MvModelUnit.TStrMd) (modelwithaddress);
                    // The description is read from the model before any output, so a failed cast
                    // prints nothing from this body.
                    description = strmodel.Value;
                    
                    if ((lines.Count > 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (description, "") != 0))
                        Report.PrintMemo (lines [0], description);
                    
                    TPrintAI_Base.PrintBottomListEndless (this, BasicAddress, lines, 1, Report);
                }
                finally
                {
                    lines.Free ();
                }
                Report.PrintAttachmentList (MvFormItemMd);
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Builds the SelfInterest printout from the same four arguments.
                return new PrintDescriptionListUnit.TPrintAI_SelfInterest (ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
    /// <summary>
    /// Printout whose captions come from AI_Other.txt.
    /// </summary>
    [TUnitName("PrintDescriptionListUnit")]
    public class TPrintAI_Other : TPrintAI_Base
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class ww : TPrintAI_Base.wp
        {
            /// <summary>
            /// Singleton meta-object for TPrintAI_Other.
            /// </summary>
            static public new ww cbz;
            static ww ()
            {
                cbz = new PrintDescriptionListUnit.TPrintAI_Other.ww();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_Other).TypeHandle);
            }
            public ww ()
            {
                FInstanceTypeHandle = typeof(TPrintAI_Other).TypeHandle;
                FClassParent = TPrintAI_Base.wp.cbs;
            }
            /// <summary>
            /// Same steps as the three printouts above it.
            /// </summary>
            override public void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                TStringList lines;
                string description;
                lines = new TStringList ();
                try
                {
                    AuditPrint.Units.AuditPrint.FillStringListFromFile (lines, "AI_Other.txt");
                    var mdmodel = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                    string address = BasicAddress + "/" + "descriptiontext-memo";
                    var modelwithaddress = mdmodel.GetModelWithAddress (address);
                    var strmodel = (MvModelUnit.TStrMd) (modelwithaddress);
                    description = strmodel.Value;
                    
                    if ((lines.Count > 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (description, "") != 0))
                        Report.PrintMemo (lines [0], description);
                    
                    // The bottom list is printed even when the memo was skipped.
                    TPrintAI_Base.PrintBottomListEndless (this, BasicAddress, lines, 1, Report);
                }
                finally
                {
                    lines.Free ();
                }
                Report.PrintAttachmentList (MvFormItemMd);
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Builds the Other printout from the same four arguments.
                return new PrintDescriptionListUnit.TPrintAI_Other (ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
}
