using Borland.Delphi;

namespace DelfTypesUnit
{
    /// <summary>
    /// The value a TBinParamObj carries, read by its ValueType: an integer, a boolean, a double,
    /// a date or a text (string or encoded); Locked tells that it was entered, not computed.
    /// </summary>
    [TUnitName("DelfTypesUnit")]
    public struct TDelfValueRec
    {
        public int VInteger;
        public WordBool VBoolean;
        public double VDouble;
        public TDateTime VDate;
        public string VStrOrEncoded;
        public int Locked;
    }
}
