/*
 * Copies a report's four page margins into a snapshot, lets a section's page margins overwrite the
 * report's, and writes the snapshot back. GetReportSettings has to run before
 * CopyReportSettingsFromSection so that RevertReportSettings can restore the earlier margins.
 */
using Cyvevia.Engines.ReportCompiler.AjReport;
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    class HtmlReportSettings
    {
        public double MarginLeftCm;
        public double MarginRightCm;
        public double MarginBottomCm;
        public double MarginTopCm;

        public static HtmlReportSettings GetReportSettings(AjReport report)
        {
            // Saves the report settings and return it in htmlReportSettings
            HtmlReportSettings htmlReportSettings = new HtmlReportSettings();
            htmlReportSettings.MarginLeftCm = report.MarginLeftCm;
            htmlReportSettings.MarginRightCm = report.MarginRightCm;
            htmlReportSettings.MarginBottomCm = report.MarginBottomCm;
            htmlReportSettings.MarginTopCm = report.MarginTopCm;
            return htmlReportSettings;
        }

        /// <summary>
        /// Writes all four margins back from the snapshot; a snapshot made with new rather than
        /// GetReportSettings holds 0.0 in each field and would zero the margins.
        /// </summary>
        public static void RevertReportSettings(AjReport report, HtmlReportSettings htmlReportSettings)
        {
            report.MarginLeftCm = htmlReportSettings.MarginLeftCm;
            report.MarginRightCm = htmlReportSettings.MarginRightCm;
            report.MarginBottomCm = htmlReportSettings.MarginBottomCm;
            report.MarginTopCm = htmlReportSettings.MarginTopCm;
        }

        /// <summary>
        /// Overwrites the report margins in place without keeping the old values, so they are lost
        /// unless GetReportSettings saved them first.
        /// </summary>
        public static void CopyReportSettingsFromSection(AjReport report, AjDocumentSection section)
        {
            report.MarginLeftCm = section.PageLeftMarginCm;
            report.MarginRightCm = section.PageRightMarginCm;
            report.MarginBottomCm = section.PageBottomMarginCm;
            report.MarginTopCm = section.PageTopMarginCm;
        }
    }
}
