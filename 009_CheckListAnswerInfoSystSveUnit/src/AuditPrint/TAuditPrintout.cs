using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using MvModelUnit;
using ReportTypesUnit;

namespace AuditPrint
{
    /// <summary>
    /// The audit program's printout: a report (057's TCyveviaReport) of a document (its storage unit), with the
    /// audit forms' ways of printing: headlines, memos with their captions, question tables.
    /// Positions are millimetres from the left margin; GlueToRightMargin is the right margin.
    /// </summary>
    [TUnitName("AuditPrint")]
    public partial class TAuditPrintout : AlreVia.TCyveviaReport
    {
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

        public TAuditPrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
            : base(ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(AppStorageUnit), new DataProviderUnit.TDataProvider(), ReportName)
        {
            FAppStorageUnit = AppStorageUnit;
        }

        /// <summary>The document printed.</summary>
        public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit
        {
            get { return FAppStorageUnit; }
        }

        /// <summary>The document's models.</summary>
        public TModelManager MM
        {
            get { return FAppStorageUnit.ModelManager; }
        }

        /// <summary>The report's headline: in the headline font, on a row of its own with space below.</summary>
        public void PrintHeadline(string Headline)
        {
            TextPrint(Headline, 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft);
            NewRow(TRowSpacing.rsOneAndHalf);
        }

        /// <summary>The headline of a part of a form's printout (the form of the tree item).</summary>
        public void PrintHeadline(string Headline, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd)
        {
            PrintHeadline(Headline);
        }

        /// <summary>A memo: its caption in bold on a row of its own, then the text over the width of the page.</summary>
        public void PrintMemo(string Caption, string MemoText)
        {
            TextPrint(Caption, 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
            NewRow(TRowSpacing.rsNormal);
            LongTextPrint(MemoText, 0.0, GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
            NewRow(TRowSpacing.rsNormal);
        }

        /// <summary>
        /// A checklist's questions, each with its answer marked under yes or no (the answer cells hold "yes"/"no")
        /// and, where a comment column is given, the row's comment below the question.
        /// </summary>
        public void PrintQuestionYesNoCommentTable(TColMd QuestionCol, TColMd AnswerCol, TColMd CommentCol, int RowCount)
        {
            int Right = GlueToRightMargin();
            double YesPos = Right - 20;
            double NoPos = Right - 8;
            string Normal = Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal);
            for (int Row = 0; Row < RowCount; Row++)
            {
                NoPgBreakBegin();
                LongTextPrint(CellText(QuestionCol, Row), 0.0, YesPos - 6, Normal);
                string Answer = CellText(AnswerCol, Row);
                if (Answer == "yes")
                    TextPrint("X", YesPos, Normal, TTabAlignment.taCenter);
                else if (Answer == "no")
                    TextPrint("X", NoPos, Normal, TTabAlignment.taCenter);
                NewRow(TRowSpacing.rsNormal);
                string Comment = CommentCol == null ? "" : CellText(CommentCol, Row);
                if (Comment != "")
                {
                    LongTextPrint(Comment, 5.0, YesPos - 6, Normal);
                    NewRow(TRowSpacing.rsNormal);
                }
                NoPgBreakEnd();
            }
            NewRow(TRowSpacing.rsNormal);
        }

        static string CellText(TColMd Col, int Row)
        {
            TStrMd Cell = Row < Col.ModelCount() ? Col.get_Value(Row) as TStrMd : null;
            return Cell == null || Cell.Value == null ? "" : Cell.Value;
        }

        /// <summary>The rows printed until AnythingInFieldsEnd are kept together on one page where they fit on one.</summary>
        public void AnythingInFieldsBegin()
        {
            NoPgBreakBegin();
        }

        public void AnythingInFieldsEnd()
        {
            NoPgBreakEnd();
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static Meta Instance;

            public Meta()
            {
                FInstanceTypeHandle = typeof(TAuditPrintout).TypeHandle;
            }

            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TAuditPrintout).TypeHandle);
            }
        }
    }
}
