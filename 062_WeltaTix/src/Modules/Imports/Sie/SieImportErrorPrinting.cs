/*
 * Holds the shared formatting for amount columns in the import-error rows. AmountFormat builds a
 * new format on each call. PrintAmountsRow prints a five-column row of account, name, two amounts
 * and their difference, at the positions PrintTab works out. SieDiffAccountError uses the same
 * format with its own six-column row.
 */
using System.Collections.Generic;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>The amount rows the balance errors print, as the opening-balance error prints its own.</summary>
    static class SieImportErrorPrinting
    {
        /// <summary>Two decimals with a comma, thousands shown, every zero shown.</summary>
        public static FormatListUnit.TFormatFloat AmountFormat()
        {
            // A new object is built on each call, so a caller that changes it does not affect
            // other rows.
            FormatListUnit.TFormatFloat FormatFloat = new FormatListUnit.TFormatFloat("");
            FormatFloat.ShowZero = CyveviaFormattingUnit.TShowZero.szAll;
            FormatFloat.ShowThousandOptions = CyveviaFormattingUnit.TShowThousandOptions.stShowAll;
            FormatFloat.ShowThousandCustom = "";
            // With ChangeSign false, amounts print with their stored sign, so a negative
            // difference prints as negative.
            FormatFloat.ChangeSign = false;
            FormatFloat.DecSeparator = CyveviaFormattingUnit.TDecimalSeparator.dsNormalComma;
            FormatFloat.MinDec = 2;
            FormatFloat.MaxDec = 2;
            return FormatFloat;
        }

        /// <summary>
        /// posList must hold at least five positions, one for each of the columns printed below.
        /// </summary>
        public static void PrintAmountsRow(AlreVia.TCyveviaReport report, List<double> posList, string account, string accountName, decimal first, decimal second, decimal diff)
        {
            FormatListUnit.TFormatFloat FormatFloat = AmountFormat();
            report.TextPrint(account, posList[0], "NM");
            report.TextPrint(accountName, posList[1], "NM");
            report.NumberPrint((double)first, posList[2], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            report.NumberPrint((double)second, posList[3], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            report.NumberPrint((double)diff, posList[4], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            report.NewRow();
        }
    }
}
