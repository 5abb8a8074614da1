/*
 * Prints the body of an instructions planning form. It loads labels from InstructionsPlanning.txt
 * into a string list and reads three string models under the form's address: received, sent and
 * annotations. Each is printed as a labelled memo, with labels matched by position: the first line
 * for received, the second for sent, the third for annotations. The form's attachment list is
 * printed last. The metaclass also provides a factory override that builds the printout from a
 * report name, storage unit, form item and form address.
 */
namespace PrintPlanningUnit
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using BaseAppStorageUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using ReportTypesUnit;
    using SignatureFrameUnit;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using AuditPrintUnit = AuditPrint.Units.AuditPrint;

    /// <summary>Class implementing Delphi unit PrintPlanningUnit.</summary>
    [TUnitName("PrintPlanningUnit")]
    public partial class TPrintInstructionsPlanning : AuditPrint.TAuditMvPrintout
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class MetaTPrintInstructionsPlanning : AuditPrint.TAuditMvPrintout.MetaTAuditMvPrintout
        {
            public MetaTPrintInstructionsPlanning()
            {
                this.FInstanceTypeHandle = typeof(TPrintInstructionsPlanning).TypeHandle;
                this.FClassParent = AuditPrint.TAuditMvPrintout.MetaTAuditMvPrintout.Instance;
            }

            static MetaTPrintInstructionsPlanning()
            {
                Instance = new TPrintInstructionsPlanning.MetaTPrintInstructionsPlanning();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintInstructionsPlanning).TypeHandle);
            }

            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                TStringList texts = new TStringList();
                try
                {
                    // When the label file cannot be loaded, no memo is printed, but the attachment
                    // list after the finally block still is.
                    if (AuditPrintUnit.FillStringListFromFile(texts, "InstructionsPlanning.txt"))
                    {
                        // The cast expects each addressed model to be a TStrMd; every address is
                        // BasicAddress plus a fixed child name.
                        string memo = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "received")).Value;
                        // A memo is skipped when its label line is missing or its text is null or
                        // empty; for example, with a two-line file the annotations are never
                        // printed, even when filled.
                        if (texts.Count > 0 && !string.IsNullOrEmpty(memo))
                            Report.PrintMemo(texts[0], memo);
                        memo = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "sent")).Value;
                        if (texts.Count > 1 && !string.IsNullOrEmpty(memo))
                            Report.PrintMemo(texts[1], memo);
                        memo = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;
                        if (texts.Count > 2 && !string.IsNullOrEmpty(memo))
                            Report.PrintMemo(texts[2], memo);
                    }
                }
                finally
                {
                    texts.Free();
                }
                // Runs after the label list is freed, whatever the file load returned.
                Report.PrintAttachmentList(MvFormItemMd);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintInstructionsPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
