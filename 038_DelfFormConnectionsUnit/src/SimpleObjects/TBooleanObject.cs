using Borland.Delphi;

namespace SimpleObjects
{
    /// <summary>
    /// A boolean carried as an object, so that the one who receives it can answer through it.
    /// </summary>
    [TUnitName("SimpleObjects")]
    public class TBooleanObject
    {
        public bool Value;

        public TBooleanObject(bool aValue)
        {
            Value = aValue;
        }
    }
}
