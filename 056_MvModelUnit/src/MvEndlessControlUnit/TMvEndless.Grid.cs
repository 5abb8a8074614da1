using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvViewUnit;

namespace MvEndlessControlUnit
{
    /// <summary>
    /// The endless grid: shows a grid model (TGridMd at View/Address) one row per grid row below
    /// FixedRows title rows, one column per entry of Columns. Each column's model control (an edit,
    /// combo or check box bound to the column model) shows the cells through its column handler and
    /// edits the cell of the current row: moving to a row binds the column controls to that row's cells.
    /// </summary>
    public partial class TMvEndless : TCustomControl, IMvControl
    {
        public static TInitProc InitProc;

        internal readonly TMvControlLink FLink;
        readonly TMvEndlessColumns FColumns;
        readonly Dictionary<int, int> FRowHeights = new Dictionary<int, int>();
        int FFixedRows = 1;
        int FRow = 1;
        int FTopRow = 1;
        int FUpdateCount;

        public int DefaultRowHeight = 18;
        public TEndlessOptionsSet Options;
        public TEndlessGridOptions GridOptions = Units.MvEndlessControlUnit.DefaultEndlessGridOptions;
        public TDeleteEndlessRowEvent OnDeleteRow;
        public TGetCellFontEvent OnGetCellFont;
        public TSelectCellEvent OnSelectCell;

        public TMvEndless(Component AOwner) : base(AOwner)
        {
            FLink = new TMvControlLink(this);
            FColumns = new TMvEndlessColumns(this);
            TabStop = true;
            if (InitProc != null)
                InitProc(this);
        }

        public TView View
        {
            get { return FLink.View; }
            set { FLink.View = value; }
        }

        public string Address
        {
            get { return FLink.Address; }
            set { FLink.Address = value; }
        }

        public TMvEndlessColumns Columns { get { return FColumns; } }

        /// <summary>Binds the grid (and its column controls) to the view anew, after the view or the addresses changed.</summary>
        public void ReconnectToView([System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(null)] TView AView)
        {
            for (int I = 0; I < FColumns.Count; I++)
            {
                TMvEndlessColumn C = FColumns.get_Items(I);
                IEndlessColumnControl H = GetHandler(C.Control);
                if (H != null && !H.GetAddress(C.Control).StartsWith(C.ColumnAddress + "[", System.StringComparison.Ordinal))
                    C.ColumnAddress = H.GetAddress(C.Control);
            }
            FLink.Reconnect(AView);
        }

        public int FixedRows
        {
            get { return FFixedRows; }
            set { FFixedRows = value; }
        }

        /// <summary>The grid model shown, or nil.</summary>
        public TGridMd GetGrid()
        {
            return FLink.GetModel() as TGridMd;
        }

        /// <summary>Title rows and one row per grid row; with no grid row, one empty row.</summary>
        public int RowCount
        {
            get
            {
                TGridMd G = GetGrid();
                int N = G != null ? G.RowCount() : 0;
                return FFixedRows + System.Math.Max(N, 1);
            }
        }

        public int ColCount { get { return FColumns.Count; } }

        /// <summary>
        /// The current row; moving to another row asks OnSelectCell, ends the editing and binds the
        /// column controls to its cells.
        /// </summary>
        public int Row
        {
            get { return FRow; }
            set
            {
                int R = System.Math.Max(FFixedRows, System.Math.Min(value, RowCount - 1));
                bool CanSelect = true;
                if (OnSelectCell != null)
                    OnSelectCell(this, 0, R, ref CanSelect);
                if (!CanSelect)
                    return;
                StopEditing();
                FRow = R;
                BindColumnsToRow();
            }
        }

        public int TopRow
        {
            get { return FTopRow; }
            set { FTopRow = System.Math.Max(FFixedRows, System.Math.Min(value, RowCount - 1)); }
        }

        public int get_RowHeights(int ARow)
        {
            int H;
            return FRowHeights.TryGetValue(ARow, out H) ? H : DefaultRowHeight;
        }

        public void set_RowHeights(int ARow, int Value)
        {
            FRowHeights[ARow] = Value;
        }

        public void BeginUpdate() { FUpdateCount++; }

        public void EndUpdate()
        {
            if (FUpdateCount > 0)
                FUpdateCount--;
            if (FUpdateCount == 0)
            {
                if (FRow >= RowCount)
                    FRow = RowCount - 1;
                BindColumnsToRow();
                Invalidate();
            }
        }

        internal IEndlessColumnControl GetHandler(TControl Control)
        {
            return TRegisteredEndlessColumnHandlers.GetInstance(TRegisteredEndlessColumnHandlers.az.fe).GetHandler(Control);
        }

        internal void ColumnsChanged()
        {
            BindColumnsToRow();
            Invalidate();
        }

        static string CellAddress(TMvEndlessColumn C, int GridRow)
        {
            return C.ColumnAddress + "[" + (GridRow + 1) + "]";
        }

        void BindColumnsToRow()
        {
            if (FUpdateCount > 0)
                return;
            for (int I = 0; I < FColumns.Count; I++)
            {
                TMvEndlessColumn C = FColumns.get_Items(I);
                IEndlessColumnControl H = GetHandler(C.Control);
                if (H != null)
                    H.SetAddress(C.Control, CellAddress(C, FRow - FFixedRows));
            }
        }

        /// <summary>The text a cell shows: the title in a fixed row, else the column handler's text of the cell model.</summary>
        public string GetCellText(int ACol, int ARow)
        {
            TMvEndlessColumn C = FColumns.get_Items(ACol);
            if (ARow < FFixedRows)
                return ARow == FFixedRows - 1 ? C.Title : "";
            TGridMd G = GetGrid();
            IEndlessColumnControl H = GetHandler(C.Control);
            if (G == null || H == null || ARow - FFixedRows >= G.RowCount())
                return "";
            return H.GetFormatedText(C.Control, CellAddress(C, ARow - FFixedRows));
        }

        /// <summary>The cell under the point (client coordinates) from the top row on; -1 outside the cells.</summary>
        public void MouseToCell(int X, int Y, ref int ACol, ref int ARow)
        {
            ACol = -1;
            ARow = -1;
            int Left = 0;
            for (int I = 0; I < FColumns.Count && ACol < 0; I++)
            {
                int W = FColumns.get_Items(I).Width;
                if (X >= Left && X < Left + W)
                    ACol = I;
                Left += W;
            }
            int Top = 0;
            for (int R = 0; R < FFixedRows && ARow < 0; R++)
            {
                if (Y >= Top && Y < Top + get_RowHeights(R))
                    ARow = R;
                Top += get_RowHeights(R);
            }
            for (int R = FTopRow; R < RowCount && ARow < 0; R++)
            {
                if (Y >= Top && Y < Top + get_RowHeights(R))
                    ARow = R;
                Top += get_RowHeights(R);
            }
        }

        /// <summary>Adds a grid row at the end and moves to it (only with eoAllowAddRow).</summary>
        public void AddRow()
        {
            TGridMd G = GetGrid();
            if (G == null || (Options & TEndlessOptionsSet.eoAllowAddRow) == 0)
                return;
            StopEditing();
            int R = G.AddRow();
            Row = R + FFixedRows;
        }

        /// <summary>Deletes the current grid row (only with eoAllowDeleteRow, and when OnDeleteRow agrees).</summary>
        public void DeleteRow()
        {
            TGridMd G = GetGrid();
            if (G == null || (Options & TEndlessOptionsSet.eoAllowDeleteRow) == 0 || FRow - FFixedRows >= G.RowCount())
                return;
            if (OnDeleteRow != null && !OnDeleteRow(this, FRow))
                return;
            G.DeleteRow(FRow - FFixedRows);
            Row = FRow;
        }

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            if (FRow >= RowCount)
                FRow = RowCount - 1;
            BindColumnsToRow();
            Invalidate();
        }

        public void SetValueToModel()
        {
            StopEditing();
        }

        /// <summary>Ends the editing of the current row: each column control writes its text to its cell.</summary>
        public void StopEditing()
        {
            for (int I = 0; I < FColumns.Count; I++)
            {
                IMvControl C = FColumns.get_Items(I).Control as IMvControl;
                if (C != null)
                    C.StopEditing();
            }
        }

        protected override void Dispose(bool disposing)
        {
            FLink.Unbind();
            base.Dispose(disposing);
        }
    }
}
