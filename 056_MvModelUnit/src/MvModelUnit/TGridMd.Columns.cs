namespace MvModelUnit
{
    public partial class TGridMd
    {
        /// <summary>A grid with its id; the second text is not read (what it names no caller shows).</summary>
        public TGridMd(string Id, string Text) : this(Id)
        {
        }

        /// <summary>The cell of the column with the id ColId in Row; nil when the grid has no such column.</summary>
        public TMd GetCell(string ColId, int Row)
        {
            TMd Col = FindModel(ColId);
            return Col == null ? null : Col.FModels[Row];
        }

        /// <summary>Whether every cell of Row is empty; false for a row the grid does not have.</summary>
        public bool EmptyRow(int Row)
        {
            if (Row < 0 || Row >= RowCount())
                return false;
            foreach (TMd Col in FModels)
                if (Col.FModels[Row].ValueAsString() != "")
                    return false;
            return true;
        }

        /// <summary>Puts the column Col at Index, giving it a new cell for each row it lacks.</summary>
        public void InsertColumn(int Index, TColMd Col)
        {
            int Rows = RowCount();
            InsertModel(Index, Col, false);
            while (Col.RowCount() < Rows)
                Col.AddRow();
            DoChanged(TObserverEvent.oeChanged);
        }

        /// <summary>Puts a new column with the id Id and cells like Prototype at Index, one cell for each row.</summary>
        public void InsertColInExistingGrid(int Index, string Id, TMd Prototype)
        {
            InsertColumn(Index, new TColMd(Id, Prototype));
        }

        /// <summary>Takes the column (or other child) with the id Id out of the grid and frees it; nothing when there is none.</summary>
        public void DeleteModelIfExists(string Id, bool Notify)
        {
            TMd Model = FindModel(Id);
            if (Model != null)
                DeleteModel(FModels.IndexOf(Model), Notify);
        }
    }
}
