/*
 * Prints a yes/no field as one of two texts; both start empty, so a text left unset prints
 * nothing.
 */
using System;
using Borland.Delphi;

namespace FormatListUnit
{
    /// <summary>Yes/no format: a true value shows TrueText, a false one FalseText.</summary>
    [TUnitName("FormatListUnit")]
    public class TFormatBoolean : TFormatFieldData
    {
        public string TrueText = "";
        public string FalseText = "";

        public TFormatBoolean(string aId) : base(aId)
        {
        }

        public override string FormatValue(object Value)
        {
            if (Value is bool)
                return (bool)Value ? TrueText : FalseText;
            // A value of any other kind, such as the integer 1, prints its own text rather than
            // TrueText, and null prints as an empty string.
            return Convert.ToString(Value);
        }
    }
}
