// Stand-in for Borland.Vcl.Units.StrUtils' text tests (case-insensitive, and the case-counting AnsiStartsStr).
using System;
using System.Globalization;

namespace Borland.Vcl.Units
{
    public sealed partial class StrUtils
    {
        public static bool AnsiStartsText(string ASubText, string AText)
        {
            return (AText ?? "").StartsWith(ASubText ?? "", true, CultureInfo.CurrentCulture);
        }

        /// <summary>Whether AText starts with ASubText, case counting.</summary>
        public static bool AnsiStartsStr(string ASubText, string AText)
        {
            return (AText ?? "").StartsWith(ASubText ?? "", StringComparison.CurrentCulture);
        }

        public static bool AnsiContainsText(string AText, string ASubText)
        {
            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(AText ?? "", ASubText ?? "", CompareOptions.IgnoreCase) >= 0;
        }

        public static bool ContainsText(string AText, string ASubText)
        {
            return AnsiContainsText(AText, ASubText);
        }
    }
}
