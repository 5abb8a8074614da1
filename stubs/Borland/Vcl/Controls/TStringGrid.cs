// Stand-in for Borland.Vcl's TStringGrid: a grid of strings (one string list per row), its row count and selected row; nothing is drawn.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TStringGrid : TWinControl
    {
        readonly List<TStringList> FRows = new List<TStringList>();
        int FColCount = 5;
        int FRow;
        public int FixedRows = 1;
        public int FixedCols = 1;

        public TStringGrid(Component AOwner) : base(AOwner) { TabStop = true; RowCount = 5; }

        public int ColCount
        {
            get { return FColCount; }
            set { FColCount = value; }
        }

        public int RowCount
        {
            get { return FRows.Count; }
            set
            {
                while (FRows.Count < value)
                    FRows.Add(new TStringList());
                if (FRows.Count > value)
                    FRows.RemoveRange(value, FRows.Count - value);
                if (FRow >= value)
                    FRow = System.Math.Max(0, value - 1);
            }
        }

        /// <summary>The selected row.</summary>
        public int Row
        {
            get { return FRow; }
            set { FRow = value; }
        }

        /// <summary>The cells of a row, column by column.</summary>
        public TStrings get_Rows(int Index) { return FRows[Index]; }

        public string get_Cells(int ACol, int ARow)
        {
            TStringList R = FRows[ARow];
            return ACol < R.Count ? R[ACol] : "";
        }

        public void set_Cells(int ACol, int ARow, string Value)
        {
            TStringList R = FRows[ARow];
            while (R.Count <= ACol)
                R.Add("");
            R[ACol] = Value;
        }
    }
}
