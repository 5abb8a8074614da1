using System;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace FormatListUnit
{
    /// <summary>Date/time format: the value shown in the Delphi date-time format FormatStr (empty: the short date format).</summary>
    [TUnitName("FormatListUnit")]
    public class TFormatDateTime : TFormatFieldData
    {
        public string FormatStr = "";

        public TFormatDateTime(string aId) : base(aId)
        {
        }

        public override string FormatValue(object Value)
        {
            string Format_ = string.IsNullOrEmpty(FormatStr) ? SysUtils.ShortDateFormat : FormatStr;
            if (Value is DateTime)
                return SysUtils.FormatDateTime(Format_, (DateTime)Value);
            if (Value is TDateTime)
                return SysUtils.FormatDateTime(Format_, (TDateTime)Value);
            return Convert.ToString(Value);
        }
    }
}
