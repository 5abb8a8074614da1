using Borland.Delphi;

namespace DelfTypesUnit
{
    /// <summary>
    /// The engine's binary path of a value: root, form number, attribute (node) number, instance
    /// and endless row (-1 where absent).
    /// </summary>
    [TUnitName("DelfTypesUnit")]
    public struct TBinPath
    {
        public int Root;
        public int Form;
        public int Attribute;
        public int Instance;
        public int Row;
    }
}
