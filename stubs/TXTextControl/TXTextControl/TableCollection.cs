// Stand-in for TX Text Control's TableCollection: the document's tables; the input position stands in the last one added.
using System;

namespace TXTextControl
{
    public class TableCollection : ItemList<Table>
    {
        private readonly Action FChanged;

        internal TableCollection(Action Changed)
        {
            FChanged = Changed;
        }

        public bool GridLines { get; set; } = true;

        /// <summary>The table at the input position, or null outside a table.</summary>
        public Table GetItem()
        {
            return Count > 0 ? this[Count] : null;
        }

        public bool Add(int Rows, int Columns)
        {
            if (Rows < 1 || Columns < 1)
                return false;
            Items.Add(new Table(Rows, Columns));
            FChanged();
            return true;
        }

        /// <summary>Removes the table at the input position.</summary>
        public bool Remove()
        {
            if (Count == 0)
                return false;
            Items.RemoveAt(Count - 1);
            FChanged();
            return true;
        }
    }
}
