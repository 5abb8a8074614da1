using Borland.Delphi;

namespace AlreVia
{
    /// <summary>A laid-out row of a report page: where it stands (millimetres from the paper's top), its height and its print objects from left to right.</summary>
    [TUnitName("AlreVia")]
    public partial class TRowObj : System.IDisposable
    {
        public double Top;
        public double Height;
        public readonly TPsSortedRowItemsList ColumnColl = new TPsSortedRowItemsList();

        /// <summary>True when nothing on the row prints anything.</summary>
        public bool EmptyRow()
        {
            foreach (TPrnObj Obj in ColumnColl)
                if (!Obj.Empty())
                    return false;
            return true;
        }

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
            ColumnColl.Free();
        }
    }
}
