using Borland.Delphi;
using Borland.Vcl;

namespace AlreVia
{
    /// <summary>The print objects of a row, kept in order of their x positions (objects at one position in the order they came).</summary>
    [TUnitName("AlreVia")]
    public class TPsSortedRowItemsList : TObjectList
    {
        public TPsSortedRowItemsList() : base(true)
        {
        }

        public override int Add(object Item)
        {
            double X = ((TPrnObj)Item).XPos;
            int I = Count;
            while (I > 0 && ((TPrnObj)get_Items(I - 1)).XPos > X)
                I--;
            Insert(I, Item);
            return I;
        }
    }
}
