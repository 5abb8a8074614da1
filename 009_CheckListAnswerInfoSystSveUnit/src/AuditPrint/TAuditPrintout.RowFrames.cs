using Borland.Delphi;
using CyveviaRowFrameUnit;
using FrameTypesUnit;
using MemoTextSplitUnit;

namespace AuditPrint
{
    // The table rows of the printouts: a cell of several text lines is printed as rows whose frames draw one box
    // around it (its first row open below, the rows between open above and below, its last row closed below).
    public partial class TAuditPrintout
    {
        const TBorderSet cSides = TBorderSet.bsLeft | TBorderSet.bsRight;

        /// <summary>The frame with Columns cells (made when nil; the cells' ends are kept), for a cell's first row: closed above, open below.</summary>
        [TMethod(4)]
        public static void InitRowFrame(object Self, ref TCyveviaRowFrame RowFrame, int Columns)
        {
            SetBorders(ref RowFrame, Columns, cSides | TBorderSet.bsTop);
        }

        /// <summary>The frame for the rows after a cell's first: open above and below.</summary>
        [TMethod(4)]
        public static void SecondRowOfCellRowFrame(object Self, ref TCyveviaRowFrame RowFrame, int Columns)
        {
            SetBorders(ref RowFrame, Columns, cSides);
        }

        /// <summary>The frame for a cell of one row: closed on all sides.</summary>
        [TMethod(4)]
        public static void LastRowRowFrame(object Self, ref TCyveviaRowFrame RowFrame, int Columns)
        {
            SetBorders(ref RowFrame, Columns, cSides | TBorderSet.bsTop | TBorderSet.bsBottom);
        }

        /// <summary>The frame for a cell's last row after others: open above, closed below.</summary>
        [TMethod(4)]
        public static void LastRowNoTopLineRowFrame(object Self, ref TCyveviaRowFrame RowFrame, int Columns)
        {
            SetBorders(ref RowFrame, Columns, cSides | TBorderSet.bsBottom);
        }

        static void SetBorders(ref TCyveviaRowFrame RowFrame, int Columns, TBorderSet Borders)
        {
            if (RowFrame == null)
                RowFrame = new TCyveviaRowFrame();
            RowFrame.Columns = Columns;
            foreach (TCyveviaCellFrame Cell in RowFrame.Cells)
                Cell.Borders = Borders;
        }

        /// <summary>
        /// LongTextPrint with the spacing of the rows its lines end. The callers pass a number after the spacing (0, 12)
        /// whose meaning is shown nowhere; it changes nothing here.
        /// </summary>
        public void LongTextPrint(string aText, double aXPos, double aXEnd, string aFont, ReportTypesUnit.TRowSpacing aRowSpacing, int aValue)
        {
            TMemoLines Lines = LongTextSplit(aText, aXPos, aXEnd, aFont);
            for (int I = 0; I < Lines.Count; I++)
            {
                if (I > 0)
                    NewRow(aRowSpacing);
                TextPrint(Lines.get_Items(I).JustGetText(), aXPos, aFont, ReportTypesUnit.TTabAlignment.taLeft);
            }
        }

        /// <summary>
        /// The text split into the lines that fit between aXPos and aXEnd in the font (at its line breaks and between
        /// words), to be printed a line a row. The last parameter is false in every caller; what true would change is
        /// shown nowhere.
        /// </summary>
        public TMemoLines LongTextSplit(string aText, double aXPos, double aXEnd, string aFont, bool aFlag = false)
        {
            return new TMemoLines(SplitText(aText ?? "", aXEnd - aXPos, aFont));
        }
    }
}
