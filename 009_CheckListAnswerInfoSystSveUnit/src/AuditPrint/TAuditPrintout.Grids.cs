using Borland.Vcl;
using MemoTextSplitUnit;
using MvModelUnit;
using ReportTypesUnit;

namespace AuditPrint
{
    public partial class TAuditPrintout
    {
        /// <summary>
        /// A grid as a table: a row of column captions (Captions, one a column, in bold; none past the list's end), then
        /// a row a grid row, each cell's text split to the width of its column (the columns share the page's width).
        /// A check box cell prints "X" when checked.
        /// </summary>
        public void PrintGrid(TGridMd Grid, TStringList Captions)
        {
            int Columns = Grid == null ? 0 : Grid.ModelCount();
            if (Columns == 0)
                return;
            double Width = (double)GlueToRightMargin() / Columns;
            string Bold = Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold);
            string Normal = Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal);
            if (Captions != null && Captions.Count > 0)
            {
                for (int Col = 0; Col < Columns && Col < Captions.Count; Col++)
                    TextPrint(Captions.get_Strings(Col), Col * Width, Bold, TTabAlignment.taLeft);
                NewRow(TRowSpacing.rsNormal);
            }
            for (int Row = 0; Row < Grid.RowCount(); Row++)
            {
                TMemoLines[] Cells = new TMemoLines[Columns];
                int Lines = 1;
                for (int Col = 0; Col < Columns; Col++)
                {
                    Cells[Col] = LongTextSplit(CellText(Grid.GetCell(Col, Row)), Col * Width, (Col + 1) * Width - 2, Normal);
                    Lines = System.Math.Max(Lines, Cells[Col].Count);
                }
                NoPgBreakBegin();
                for (int Line = 0; Line < Lines; Line++)
                {
                    for (int Col = 0; Col < Columns; Col++)
                        if (Line < Cells[Col].Count)
                            TextPrint(Cells[Col].get_Items(Line).JustGetText(), Col * Width, Normal, TTabAlignment.taLeft);
                    NewRow(TRowSpacing.rsNormal);
                }
                NoPgBreakEnd();
            }
        }

        /// <summary>
        /// An endless list of a form: its heading (line StartIndex of Strings, in bold) and the grid with the captions of
        /// its columns (the lines after the heading), then a blank row; nothing when the form has no such list or it has
        /// no rows.
        /// </summary>
        public void PrintListEndless(TGridMd Grid, TStringList Strings, int StartIndex)
        {
            if (Grid == null || Grid.RowCount() == 0)
                return;
            if (Strings.Count > StartIndex)
            {
                TextPrint(Strings.get_Strings(StartIndex), 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                NewRow(TRowSpacing.rsNormal);
            }
            TStringList Captions = new TStringList();
            for (int I = StartIndex + 1; I < Strings.Count && I <= StartIndex + Grid.ModelCount(); I++)
                Captions.Add(Strings.get_Strings(I));
            PrintGrid(Grid, Captions);
            NewRow(TRowSpacing.rsNormal);
        }

        /// <summary>
        /// The audit actions of a form, each with its answer and the note on how it was carried out (below the action),
        /// as a checklist's questions are printed.
        /// </summary>
        public void PrintAuditActionControlledByNoteTable(TColMd CaptionCol, TColMd AnswerCol, TColMd NoteCol, int RowCount)
        {
            PrintQuestionYesNoCommentTable(CaptionCol, AnswerCol, NoteCol, RowCount);
        }

        /// <summary>A column's texts under its caption (in bold), a row each; the empty ones left out.</summary>
        public void PrintColumn(string Caption, TColMd Column, int RowCount)
        {
            TextPrint(Caption, 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
            NewRow(TRowSpacing.rsNormal);
            for (int Row = 0; Row < RowCount && Row < Column.RowCount(); Row++)
            {
                string Text = CellText(Column.get_Value(Row));
                if (Text.Trim() == "")
                    continue;
                LongTextPrint(Text, 0.0, GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                NewRow(TRowSpacing.rsNormal);
            }
        }

        public const string cCheckList = "checklist";

        /// <summary>A form's checklist as the forms hold it: a grid of questions, their answers ("yes"/"no") and comments.</summary>
        public static TGridMd NewCheckList()
        {
            TGridMd Result = new TGridMd(cCheckList);
            Result.AddModel(new TColMd("question", new TStrMd("", "")), false);
            Result.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            Result.AddModel(new TColMd("comment", new TStrMd("", "")), false);
            return Result;
        }

        /// <summary>
        /// The checklist of the form of the tree item under the caption (in bold): its questions with their answers and
        /// comments; nothing when the form has no checklist or none of its questions is answered.
        /// </summary>
        public void PrintCheckList(string Caption, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd)
        {
            TGridMd Grid = FAppStorageUnit.ModelManager.GetModelWithAddress(MvFormItemMd.GetMvAddress() + "/" + cCheckList) as TGridMd;
            TColMd Answers = Grid == null ? null : Grid.FindModel("answer", false) as TColMd;
            if (Answers == null || Answers.IsEmptyColumn())
                return;
            TextPrint(Caption, 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
            NewRow(TRowSpacing.rsNormal);
            PrintQuestionYesNoCommentTable((TColMd)Grid.FindModel("question", false), Answers, Grid.FindModel("comment", false) as TColMd, Grid.RowCount());
        }

        /// <summary>
        /// A checklist of check boxes under the caption (in bold): each of the first RowCount rows' text, dotted out to the
        /// right margin, with an X at the margin when its box is checked (the text "yes" or a toggle that is on).
        /// </summary>
        public void PrintCheckListGridWithDots(string Caption, TColMd TextCol, TColMd CheckCol, int RowCount)
        {
            TextPrint(Caption, 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
            NewRow(TRowSpacing.rsNormal);
            double Right = GlueToRightMargin();
            for (int Row = 0; Row < RowCount; Row++)
            {
                TMd Check = Row < CheckCol.ModelCount() ? CheckCol.get_Value(Row) : null;
                bool Checked = Check is TBoolMd ? ((TBoolMd)Check).Value : Check != null && Check.ValueAsString() == "yes";
                string Text = Row < TextCol.ModelCount() ? CellText(TextCol.get_Value(Row)) : "";
                TextPrint(Text + " " + new string('.', System.Math.Max(0, 80 - Text.Length)), 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, Right - 8);
                TextPrint(Checked ? "X" : "", Right, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight);
                NewRow(TRowSpacing.rsNormal);
            }
            NewRow(TRowSpacing.rsNormal);
        }

        static string CellText(TMd Cell)
        {
            if (Cell is TBoolMd)
                return ((TBoolMd)Cell).Value ? "X" : "";
            return Cell == null ? "" : Cell.ValueAsString() ?? "";
        }
    }
}
