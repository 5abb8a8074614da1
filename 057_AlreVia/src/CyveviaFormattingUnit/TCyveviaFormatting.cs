using Borland.Delphi;

namespace CyveviaFormattingUnit
{
    [TUnitName("CyveviaFormattingUnit")]
    public static class TCyveviaFormatting
    {
        /// <summary>The text between the groups of thousands for the option.</summary>
        /// <summary>
        /// The number with MinDec to MaxDec decimals, its thousands grouped when ShowThousands; "" when not ShowValue (a
        /// value that is not set).
        /// </summary>
        public static string FormatNumber(double Value, bool ShowValue, int MinDec, int MaxDec, bool ShowThousands)
        {
            if (!ShowValue)
                return "";
            FormatListUnit.TFormatFloat Format = new FormatListUnit.TFormatFloat("");
            Format.MinDec = (short)MinDec;
            Format.MaxDec = (short)MaxDec;
            Format.ShowThousandOptions = ShowThousands ? TShowThousandOptions.SP : TShowThousandOptions.NO;
            return Format.FormatFloat(Value);
        }

        public static string GetThousandSeparator(TShowThousandOptions Options)
        {
            return Options == TShowThousandOptions.SP ? " " : "";
        }

        /// <summary>
        /// The page number text: in the format %P stands for the page, %T for the number of pages
        /// ("%P (%T)" gives "2 (5)"); an empty format gives the page alone.
        /// </summary>
        public static string GetPageString(int aPage, int aMaxPage, string aFormat)
        {
            if (string.IsNullOrEmpty(aFormat))
                return aPage.ToString();
            return aFormat.Replace("%P", aPage.ToString()).Replace("%p", aPage.ToString())
                .Replace("%T", aMaxPage.ToString()).Replace("%t", aMaxPage.ToString());
        }
    }
}
