using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace MvEndlessControlUnit
{
    /// <summary>A column of the endless grid: the model control that shows and edits its cells, its title and width.</summary>
    [TUnitName("MvEndlessControlUnit")]
    public class TMvEndlessColumn
    {
        public TControl Control;
        public string Title = "";
        public int Width = 64;
        /// <summary>The address of the column model (relative to the view), the control's address when it was added.</summary>
        internal string ColumnAddress = "";
    }

    /// <summary>The columns of an endless grid, in the order they show.</summary>
    [TUnitName("MvEndlessControlUnit")]
    public class TMvEndlessColumns
    {
        readonly TMvEndless FEndless;
        readonly List<TMvEndlessColumn> FItems = new List<TMvEndlessColumn>();

        internal TMvEndlessColumns(TMvEndless Endless) { FEndless = Endless; }

        public int Count { get { return FItems.Count; } }

        public TMvEndlessColumn get_Items(int Index) { return FItems[Index]; }

        /// <summary>Adds a column shown and edited by Control (a model control the grid has a handler for).</summary>
        public TMvEndlessColumn Add(TControl Control)
        {
            TMvEndlessColumn C = new TMvEndlessColumn();
            C.Control = Control;
            IEndlessColumnControl H = FEndless.GetHandler(Control);
            C.ColumnAddress = H != null ? H.GetAddress(Control) : "";
            if (H != null)
                H.InitControl(FEndless, Control);
            FItems.Add(C);
            FEndless.ColumnsChanged();
            return C;
        }

        public void Delete(int Index)
        {
            FItems.RemoveAt(Index);
            FEndless.ColumnsChanged();
        }
    }
}
