using CyveviaRowFrameUnit;
using FrameTypesUnit;

namespace PrintGeneralUnit.Units
{
    /// <summary>The PrintGeneralUnit unit: the tables the printouts print (row frames by column widths and by the row's place in the table).</summary>
    public static class PrintGeneralUnit
    {
        /// <summary>
        /// The frame's cells by their widths (mm); the last value is where the last cell ends (the callers pass the right
        /// margin). The frame is made when nil.
        /// </summary>
        public static void SetRowFrameTableWidth(ref TCyveviaRowFrame RowFrame, int[] Widths)
        {
            if (RowFrame == null)
                RowFrame = new TCyveviaRowFrame();
            RowFrame.Columns = Widths.Length;
            int End = 0;
            for (int I = 0; I < Widths.Length; I++)
            {
                End = I == Widths.Length - 1 ? Widths[I] : End + Widths[I];
                RowFrame.get_Cells(I).EndPosition = End;
            }
        }

        /// <summary>
        /// The lines of a table row: every cell gets its sides, and the top line for the table's first row (bsTop), the
        /// bottom line for its last (bsBottom), neither for a row between (bsMiddle). Every caller passes false as the
        /// last parameter; what true would change is shown nowhere.
        /// </summary>
        public static void SetRowFrameTableBorders(ref TCyveviaRowFrame RowFrame, TBorderSet Borders, bool aFlag)
        {
            if (RowFrame == null)
                RowFrame = new TCyveviaRowFrame();
            foreach (TCyveviaCellFrame Cell in RowFrame.Cells)
                Cell.Borders = TBorderSet.bsLeft | TBorderSet.bsRight | Borders;
        }
    }
}
