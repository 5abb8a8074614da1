using Borland.Delphi;

namespace SimpleObjects
{
    /// <summary>
    /// A string carried as an object (a value handed on through an object parameter).
    /// </summary>
    [TUnitName("SimpleObjects")]
    public class TStringObject
    {
        public string Value;

        public TStringObject(string aValue)
        {
            Value = aValue;
        }
    }
}
