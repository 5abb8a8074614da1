using Borland.Delphi;

namespace SimpleObjects
{
    /// <summary>
    /// An integer held as an object (to pass it where an object is taken, or keep it in an object list).
    /// </summary>
    [TUnitName("SimpleObjects")]
    public class TIntegerObject
    {
        public int Value;

        public TIntegerObject(int aValue)
        {
            Value = aValue;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
