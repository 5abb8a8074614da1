/*
 * Holds a date value as text with its encoded syntax removed, and derives a numeric day value and
 * an encoded form from that text.
 */
using System;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>A date in the engine's "yyyy-mm-dd" text; its encoded form is "&lt;&lt;date&gt;&gt;".</summary>
    public class ValueDate : ValueString
    {
        public ValueDate(string value)
            : base(EncodedParser.RemoveDateAndSsnSyntax(value))
        {
        }

        public override double Double
        {
            get
            {
                // Text that DcDateStrFormatToDate cannot read gives 0 instead of throwing. Because
                // 1899-12-30 is day 0 for ToOADate, that date also gives 0.
                DateTime? date = DelfFormatting.DcDateStrFormatToDate(String);
                return date.HasValue ? date.Value.ToOADate() : 0;
            }
        }

        public override string Encoded
        {
            get { return EncodedParser.Date(String, ValueAttributes.None); }
        }
    }
}
