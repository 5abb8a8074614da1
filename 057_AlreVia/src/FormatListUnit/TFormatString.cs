using System;
using Borland.Delphi;

namespace FormatListUnit
{
    /// <summary>Text format: the value as its own text (the format a form layout's external function fields are asked in).</summary>
    [TUnitName("FormatListUnit")]
    public class TFormatString : TFormatFieldData
    {
        public TFormatString(string aId) : base(aId)
        {
        }

        public override string FormatValue(object Value)
        {
            return Convert.ToString(Value);
        }
    }
}
