using AuditStorageUnit;
using MvModelUnit;
using MvUtilsUnit;

namespace QualifiedOpininionHandlerUnit
{
    /// <summary>
    /// What the guide for a qualified audit report (AvvikRB's frmMain) reads from the open audit file:
    /// the company and its current financial year, the audit report's settings
    /// ("/root/years[1]/report-data/audit-report-data") and the guide's own saved answers.
    /// The host sets the file before it creates the guide.
    /// </summary>
    [Borland.Delphi.TUnitName("QualifiedOpininionHandlerUnit")]
    public class TQualifiedOpininionHandler
    {
        private const string cFundamentalData = "/root/years[1]/fundamentaldata/fundamental data/";
        private const string cAuditReportData = "/root/years[1]/report-data/audit-report-data/";
        private const string cQualifiedOpininion = cAuditReportData + "qualified-opininion/";

        private static TAuditStorageUnit FAuditStorageUnit;

        /// <summary>
        /// The audit file the guide works on (the program's active storage unit).
        /// </summary>
        public static void SetAuditStorageUnitQu(TAuditStorageUnit AuditStorageUnit)
        {
            FAuditStorageUnit = AuditStorageUnit;
        }

        public static TAuditStorageUnit GetAuditStorageUnitQu()
        {
            return FAuditStorageUnit;
        }

        private static TMd GetModel(string Address)
        {
            return FAuditStorageUnit == null ? null : TMvUtil.GetModel(FAuditStorageUnit, Address);
        }

        private static string GetStr(string Address)
        {
            TStrMd Model = GetModel(Address) as TStrMd;
            return Model == null ? "" : Model.Value;
        }

        private static bool GetBool(string Address)
        {
            TBoolMd Model = GetModel(Address) as TBoolMd;
            return Model != null && Model.Value;
        }

        /// <summary>
        /// The first (Start) or last day of the current financial year as "yyMMdd"; "" when the file has no year.
        /// </summary>
        private static string GetFYDate(bool Start)
        {
            if (FAuditStorageUnit == null || FAuditStorageUnit.FinancialYears.Count == 0)
                return "";
            FinancialYearsManagerUnit.TFinancialYear Year = FAuditStorageUnit.FinancialYears.get_FinancialYears(0);
            return ((System.DateTime)(Start ? Year.GetStartDate() : Year.GetEndDate())).ToString("yyMMdd");
        }

        /// <summary>The company's corporate identity number (fundamental data).</summary>
        public static string GetCompanySSNQu()
        {
            return GetStr(cFundamentalData + "corporate-idno-edit");
        }

        /// <summary>The company's name (fundamental data).</summary>
        public static string GetCompanyNameQu()
        {
            return GetStr(cFundamentalData + "firmname-edit");
        }

        public static string GetFYStartQu()
        {
            return GetFYDate(true);
        }

        public static string GetFYEndQu()
        {
            return GetFYDate(false);
        }

        /// <summary>
        /// The report's "author-singular" setting (Jag rather than Vi): the guide writes "jag" when this is true.
        /// </summary>
        public static bool GetMultipleAuditorsQu()
        {
            return GetBool(cAuditReportData + "author-singular");
        }

        /// <summary>The report's "made-profit" setting (the profit is disposed of, not a loss treated).</summary>
        public static bool GetProfitQu()
        {
            return GetBool(cAuditReportData + "made-profit");
        }

        /// <summary>
        /// Another auditor audited last year: the report holds the date of last year's auditor's report.
        /// </summary>
        public static bool GetAnotherAccountantQu()
        {
            return GetDatePreviousAuditReportQu() != "";
        }

        /// <summary>The report's "annual-report-was-not-revised-last" setting.</summary>
        public static bool GetNoAuditLastYearQu()
        {
            return GetBool(cAuditReportData + "annual-report-was-not-revised-last");
        }

        /// <summary>The report's "cash-flow-statement-in-annual-report" setting.</summary>
        public static bool GetCashflowQu()
        {
            return GetBool(cAuditReportData + "cash-flow-statement-in-annual-report");
        }

        /// <summary>The balance sheet is also the control balance sheet.</summary>
        public static bool GetBalSheetAlsoControlBalSheetQu()
        {
            return GetBool(cAuditReportData + "balance-sheet-also-control-balance-sheet");
        }

        /// <summary>
        /// The report's "one-member" setting (the board has one member): the guide writes "ledamot" when this is true.
        /// </summary>
        public static bool GetMultipleBorderMembersQu()
        {
            return GetBool(cAuditReportData + "one-member");
        }

        /// <summary>The report's "articles-of-association-contain-dividends" setting (the articles regulate dividends).</summary>
        public static bool GetRegulationsQu()
        {
            return GetBool(cAuditReportData + "articles-of-association-contain-dividends");
        }

        /// <summary>The report's "proposes-dividend" setting.</summary>
        public static bool GetDividendQu()
        {
            return GetBool(cAuditReportData + "proposes-dividend");
        }

        /// <summary>The report's "parent-company" setting (a group: parent company and group accounts).</summary>
        public static bool GetGroupQu()
        {
            return GetBool(cAuditReportData + "parent-company");
        }

        /// <summary>The report's "CEO" setting.</summary>
        public static bool GetVdQu()
        {
            return GetBool(cAuditReportData + "CEO");
        }

        /// <summary>The guide's answers as saved (the settings XML under qualified-opininion/user-input).</summary>
        public static string GetUserInputQu()
        {
            return GetStr(cQualifiedOpininion + "user-input");
        }

        /// <summary>The report's "date-of-auditors-report-last-year".</summary>
        public static string GetDatePreviousAuditReportQu()
        {
            return GetStr(cAuditReportData + "date-of-auditors-report-last-year");
        }

        /// <summary>The folder of the audit file ("" while the file has no name).</summary>
        public static string GetDocumentPathQu()
        {
            if (FAuditStorageUnit == null || string.IsNullOrEmpty(FAuditStorageUnit.FileName))
                return "";
            return System.IO.Path.GetDirectoryName(FAuditStorageUnit.FileName);
        }
    }
}
