/*
 * Turns numbers and dates into report text as directed by the attributes of a format element.
 * Numbers pass through three formatDouble overloads. The first only fixes ignoreChangeSign to
 * false. The second reads the attributes, blanks near-zero values when asked and fills the XBRL
 * data. The third builds a .NET custom numeric format mask and applies it with its own separators.
 * Dates and times are formatted by replacing % tokens in the format string, one occurrence each,
 * with two-digit numbers or month names.
 */
using System;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Cyvevia.Engines.ReportCompiler
{
    internal class FormatCompilerValues
    {
        /// <summary>
        /// A no-break space, used in place of a plain space as thousands separator; it allows no
        /// line break inside a number.
        /// </summary>
        internal const Char NO_BREAKING_SPACE = '\u00A0';
        private static String changeTwoNumberFormatField(String text, String formatField, int replacement)
        {
            // Pads single digits with a leading zero, so 7 becomes "07" and 12 stays "12"; larger
            // numbers are not cut off.
            string repl = (replacement < 10 ? "0" : "") + Convert.ToString(replacement);
            return changeFormatField(text, formatField, repl);
        }

        private static String changeMonthFormatField(String text, String formatField, int replacement)
        {
            // Month numbers 1 to 12 become full or short month names, and any other number is
            // written in digits. Tokens other than these two leave the text unchanged.
            if (formatField.ToUpper().Equals("%LM"))
            {
                string repl = Convert.ToString(replacement);
                switch (replacement)
                {
                    case 1:
                        repl = "januar";
                        break;
                    case 2:
                        repl = "februar";
                        break;
                    case 3:
                        repl = "marts";
                        break;
                    case 4:
                        repl = "april";
                        break;
                    case 5:
                        repl = "maj";
                        break;
                    case 6:
                        repl = "juni";
                        break;
                    case 7:
                        repl = "juli";
                        break;
                    case 8:
                        repl = "august";
                        break;
                    case 9:
                        repl = "september";
                        break;
                    case 10:
                        repl = "oktober";
                        break;
                    case 11:
                        repl = "november";
                        break;
                    case 12:
                        repl = "december";
                        break;
                }
                return changeFormatField(text, formatField, repl);
            }
            if (formatField.ToUpper().Equals("%SM"))
            {
                string repl = Convert.ToString(replacement);
                switch (replacement)
                {
                    case 1:
                        repl = "jan";
                        break;
                    case 2:
                        repl = "feb";
                        break;
                    case 3:
                        repl = "marts";
                        break;
                    case 4:
                        repl = "april";
                        break;
                    case 5:
                        repl = "maj";
                        break;
                    case 6:
                        repl = "juni";
                        break;
                    case 7:
                        repl = "juli";
                        break;
                    case 8:
                        repl = "aug";
                        break;
                    case 9:
                        repl = "sep";
                        break;
                    case 10:
                        repl = "okt";
                        break;
                    case 11:
                        repl = "nov";
                        break;
                    case 12:
                        repl = "dec";
                        break;
                }
                return changeFormatField(text, formatField, repl);
            }
            return text;
        }

        private static String changeFormatField(String text, String formatField, String replacement)
        {
            // Replaces only the first occurrence and matches case exactly; text without the token
            // comes back unchanged.
            int index = text.IndexOf(formatField);
            if (index >= 0)
            {
                return text.Substring(0, index) + replacement + text.Substring(index + formatField.Length);
            }
            return text;
        }

        public static void initDecimalFormatSymbols(System.Globalization.NumberFormatInfo dec, XmlElement fldFormatElement)
        {
            // Only the first character of each attribute is used. A missing decimal separator
            // defaults to a comma, and a missing or single-space thousands separator becomes the
            // no-break space.
            String decimalSeparatorAttr = fldFormatElement.GetAttribute("dec-separator");
            if (decimalSeparatorAttr.Length == 0)
            {
                decimalSeparatorAttr = ",";
            }
            dec.NumberDecimalSeparator = decimalSeparatorAttr[0].ToString();

            var thousandAttr = fldFormatElement.GetAttribute("show-thousands");
            if (thousandAttr.Equals(" ") || thousandAttr.Equals(""))
            {
                thousandAttr = Convert.ToString(NO_BREAKING_SPACE);
            }
            dec.NumberGroupSeparator = thousandAttr[0].ToString();
        }


        public static String formatDouble(double d, XmlElement fldFormatElement, XbrlData xbrlData)
        {
            return formatDouble(d, fldFormatElement, false, xbrlData);
        }

        public static String formatDouble(double d, XmlElement fldFormatElement, bool ignoreChangeSign, XbrlData xbrlData)
        {
            // With show-zero off, any value whose magnitude is below 0.0001 is blank, so 0.00004
            // gives "".
            if (fldFormatElement.GetAttribute("show-zero").Equals("off") && 
                Math.Abs(d) < 0.0001)
            {
                return "";
            }

            // Here an empty show-thousands stays empty, which turns grouping off in the mask
            // below; only a single space becomes the no-break space.
            String thousanAttr = fldFormatElement.GetAttribute("show-thousands");
            if (thousanAttr.Equals(" "))
            {
                thousanAttr = Convert.ToString(NO_BREAKING_SPACE);
            }
            String decimalSeparatorAttr = fldFormatElement.GetAttribute("dec-separator");
            if (decimalSeparatorAttr.Length == 0)
            {
                decimalSeparatorAttr = ",";
            }
            // Both attributes are required: GetAttribute gives "" when they are missing, and
            // Int32.Parse throws on "".
            int minDecimals = Int32.Parse(fldFormatElement.GetAttribute("min-dec"));
            int maxDecimals = Int32.Parse(fldFormatElement.GetAttribute("max-dec"));
            bool changeSign = false;
            // change-sign and max-dec-if-any count as set only when the attribute is "on", so a
            // missing attribute reads as off.
            if (!ignoreChangeSign && fldFormatElement.GetAttribute("change-sign") != null)
            {
                changeSign = fldFormatElement.GetAttribute("change-sign").Equals("on");
            }
            bool maxDecIfAnyDecimals = false;
            if (fldFormatElement.GetAttribute("max-dec-if-any") != null)
            {
                maxDecIfAnyDecimals = fldFormatElement.GetAttribute("max-dec-if-any").Equals("on");
            }

            if (xbrlData != null)
            {
                // The XBRL value carries the sign change but not the rounding. SetXbrlNumFormat
                // receives both separators by reference and can replace them before they are used
                // for the display text.
                xbrlData.numValue = changeSign ? -d : d;
                xbrlData.SetXbrlNumFormat(ref thousanAttr, ref decimalSeparatorAttr);
                xbrlData.decimals = maxDecimals;
            }
            return formatDouble(d, thousanAttr, decimalSeparatorAttr,
                minDecimals, maxDecimals, changeSign, maxDecIfAnyDecimals);
        }

        public static String formatDouble(double d, string thousandSep, string decSeparator, 
            int minDec, int maxDec, bool chgSign, bool showMaxDecIfAnyDecimals)
        {
            // Zero is left alone so that negation cannot produce negative zero.
            if (chgSign && d != 0.0)
            {
                d = -d;
            }

            StringBuilder minDecimalsPart = new StringBuilder();
            string maxDecimalsPart = "";
            string mask1 = "";

            // Builds the decimal part of the mask. There are min-dec zeros that are always shown,
            // then max-dec minus min-dec further digits. These are '#' (shown only when non-zero)
            // or, with showMaxDecIfAnyDecimals, '0' (always shown, then trimmed below). E.g. min 1
            // and max 3 give "0" and "##".
            for (int i = 0; i < minDec; i++)
            {
                minDecimalsPart.Append('0');
            }
            for (int i = minDec; i < maxDec; i++)
            {
                if (showMaxDecIfAnyDecimals)
                {
                    maxDecimalsPart += '0';
                }
                else
                {
                    maxDecimalsPart += '#';
                }
            }
            // In the mask, ',' and '.' stand for the group and decimal separators of dec; e.g. a
            // non-empty thousands separator with min 1 and max 3 gives "#,##0.0##".
            if (thousandSep.Equals(""))
            {
                mask1 = "###0";
            }
            else
            {
                mask1 = "#,##0";
            }
            if (minDec > 0)
            {
                mask1 = mask1 + '.' + minDecimalsPart.ToString();
            }
            if (maxDec > 0)
            {
                // The '.' is added here only if no min-dec part has already put it in. When maxDec
                // is not above minDec, the loop above adds no digits.
                mask1 += minDec > 0 ? maxDecimalsPart.ToString() : '.' + maxDecimalsPart.ToString();
            }

            // A new NumberFormatInfo starts with ',' and '.' as separators. A separator given with
            // more than one character is not applied, and the default stays.
            System.Globalization.NumberFormatInfo dec = new System.Globalization.NumberFormatInfo();
            if (thousandSep.Length == 1)
            {
                dec.NumberGroupSeparator = thousandSep[0].ToString();
            }
            if (decSeparator.Length == 1)
            {
                dec.NumberDecimalSeparator = decSeparator[0].ToString();
            }
            // Rounds to max-dec places with Math.Round's default round-half-to-even, so 2.5 at 0
            // decimals gives 2. Math.Round throws unless maxDec is 0 to 15.
            d = Math.Round(d, maxDec);

            String stringData = d.ToString(mask1, dec);
            // With showMaxDecIfAnyDecimals, the extra digits appear all or not at all. If they are
            // all zeros they are cut off, and with no min-dec the decimal separator goes too. E.g.
            // min 0, max 2 and a comma separator turn 12 into "12,00" and then "12", while 12.5
            // stays "12,50".
            if (showMaxDecIfAnyDecimals && maxDec > 0 && stringData.EndsWith(maxDecimalsPart))
            {
                int length = stringData.Length - maxDecimalsPart.Length;
                if (minDec <= 0)
                {
                    length--;
                }
                stringData = stringData.Substring(0, length);
            }
            return stringData;
        }

        public static String formatDate(DateTime d, String format)
        {
            // %C is the century and %Y the last two digits of the year, so 2005 gives "20" and
            // "05". %M is replaced before %LM and %SM and does not match inside them.
            format = changeTwoNumberFormatField(format, "%C", d.Year / 100);
            format = changeTwoNumberFormatField(format, "%Y", d.Year % 100);
            format = changeTwoNumberFormatField(format, "%M", d.Month);
            format = changeMonthFormatField(format, "%LM", d.Month);
            format = changeMonthFormatField(format, "%SM", d.Month);
            format = changeTwoNumberFormatField(format, "%D", d.Day);
            return format;
        }
        public static String formatTime(DateTime d, String format)
        {
            // Here %M stands for minutes, not months, and the hour is 0 to 23 as DateTime.Hour
            // gives it.
            format = changeTwoNumberFormatField(format, "%H", d.Hour);
            format = changeTwoNumberFormatField(format, "%M", d.Minute);
            format = changeTwoNumberFormatField(format, "%S", d.Second);
            return format;
        }
    }
}
