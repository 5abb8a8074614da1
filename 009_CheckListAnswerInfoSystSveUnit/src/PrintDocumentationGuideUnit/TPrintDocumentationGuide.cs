/*
 * Prints the documentation-guide form using headings from DocumentationsGuide.txt: an optional
 * question-and-answer table from the form's checklist grid, an optional note memo, and a line
 * chosen by the stored amount-of-doc value. The attachment list follows. The string list is freed
 * in a finally block, and the attachment list prints after it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using AuditPrint;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;
using Sys = Borland.Delphi.Units.System;
using Units = AuditPrint.Units;

namespace PrintDocumentationGuideUnit
{
    [TUnitName("PrintDocumentationGuideUnit")]
    public partial class TPrintDocumentationGuide : TAuditMvPrintout
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DocumentationGuideMeta : TAuditMvPrintout.gm
        {
            public DocumentationGuideMeta()
            {
                FInstanceTypeHandle = typeof(TPrintDocumentationGuide).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static DocumentationGuideMeta() { bst = new DocumentationGuideMeta(); RuntimeHelpers.RunClassConstructor(typeof(TPrintDocumentationGuide).TypeHandle); }
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Sender)
            {
                TStringList ResourceStrings = new TStringList();
                try
                {
                    // The load result is not tested, so the table and later sections still print
                    // when no headings were loaded; each use of a heading is guarded by Count
                    // instead.
                    Units.AuditPrint.FillStringListFromFile(ResourceStrings, "DocumentationsGuide.txt");

                    // The question and answer columns are looked up on the grid itself by name;
                    // the table call passes null as its third argument and the grid's RowCount as
                    // the row count.
                    TGridMd ChecklistGridModel = (TGridMd)(Sender.MM.GetModelWithAddress(BasicAddress + "/" + "checklist"));
                    TColMd QuestionCol = (TColMd)(ChecklistGridModel.GetModelWithAddress("question"));
                    TColMd ColModel = (TColMd)(ChecklistGridModel.GetModelWithAddress("answer"));
                    // The table is printed only when IsEmptyColumn reports the answer column as
                    // not empty.
                    if (!ColModel.IsEmptyColumn())
                    {
                        Sender.PrintQuestionYesNoCommentTable(QuestionCol, ColModel, null, ChecklistGridModel.RowCount());
                    }

                    string DocumentationsNote = ((TStrMd)(Sender.MM.GetModelWithAddress(BasicAddress + "/" + "note"))).Value;
                    if ((ResourceStrings.Count > 0) && (Sys.__n5c13c701d68c16d38d30a747(DocumentationsNote, "") != 0))
                    {
                        Sender.PrintMemo(ResourceStrings.get_Strings(0), DocumentationsNote);
                    }

                    // The block reads headings 1 to 3, so it needs Count above 3: a file with
                    // three heading lines skips it entirely, even though headings 1 and 2 exist.
                    if (ResourceStrings.Count > 3)
                    {
                        Sender.TextPrint(ResourceStrings.get_Strings(1), 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                        Sender.NewRow(TRowSpacing.rsNormal);

                        // Heading 2 is printed when Sys.__n5c13c701d68c16d38d30a747 of the
                        // amount-of-doc value and "full" returns 0, and heading 3 otherwise; the
                        // wider row gap after it ends the section.
                        if (Sys.__n5c13c701d68c16d38d30a747(((TStrMd)Sender.MM.GetModelWithAddress(BasicAddress + "/" + "amount-of-doc")).Value, "full") == 0)
                        {
                            Sender.TextPrint(ResourceStrings.get_Strings(2), 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                        }
                        else
                        {
                            Sender.TextPrint(ResourceStrings.get_Strings(3), 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                        }

                        Sender.NewRow(TRowSpacing.rsOneAndHalf);
                    }
                }
                finally
                {
                    ResourceStrings.Free();
                }

                Sender.PrintAttachmentList(MvFormItemMd);
            }
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintDocumentationGuide(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
