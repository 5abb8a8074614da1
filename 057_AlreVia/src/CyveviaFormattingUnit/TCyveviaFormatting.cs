using Borland.Delphi;

namespace CyveviaFormattingUnit
{
    [TUnitName("CyveviaFormattingUnit")]
    public static class TCyveviaFormatting
    {
        /// <summary>The text between the groups of thousands for the option.</summary>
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
