using Borland.Delphi;

namespace MvModelUnit
{
    /// <summary>
    /// A grid of models: its children are TColMd columns, each holding one cell per row.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public partial class TGridMd : TMd
    {
        public TGridMd(string Id) : base(Id)
        {
        }

        protected TGridMd() : base()
        {
        }

        public int RowCount()
        {
            return FModels.Count == 0 ? 0 : FModels[0].ModelCount();
        }

        public TMd GetCell(int Col, int Row)
        {
            return ((TColMd)FModels[Col]).FModels[Row];
        }

        /// <summary>
        /// Adds a row at the end, a new cell in every column; returns its index.
        /// </summary>
        public int AddRow()
        {
            int Row = RowCount();
            foreach (TMd Col in FModels)
                ((TColMd)Col).AddRow();
            DoChanged(TObserverEvent.oeAddRow);
            return Row;
        }

        /// <summary>
        /// Inserts a row before row Row (from 0; RowCount() adds it at the end), a new cell in every column.
        /// </summary>
        public void InsertRow(int Row)
        {
            foreach (TMd Col in FModels)
            {
                TMd Cell = ((TColMd)Col).NewCell();
                Col.FModels.Insert(Row, Cell);
                Cell.FOwner = Col;
                Cell.ModelManager = FModelManager;
            }
            DoChanged(TObserverEvent.oeAddRow);
        }

        public void DeleteRow(int Row)
        {
            foreach (TMd Col in FModels)
            {
                TMd Cell = Col.FModels[Row];
                Col.FModels.RemoveAt(Row);
                Cell.Free();
            }
            DoChanged(TObserverEvent.oeDeleteRow);
        }
    }
}
