/*
 * Defines the audit report's data page model and its class reference. PageFactory builds the
 * page's fields in a fixed order: the flags, the signing date and place, the signer grid, the XBRL
 * export state, then the company form and the content options. The class reference supplies the
 * group "/report-data" and the form id "audit-report-data". GetAuditReportModel joins these with a
 * year's address to find the page. The class reference's two factory methods make the page either
 * from a navigation tree item or from a stored XML element.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;

namespace AuditReportSveDocumentUnit
{
    /// <summary>
    /// The data page of the audit report (the year's "report-data/audit-report-data"): whether the company is a parent
    /// company, the signing date and place and the signers (first name, last name, the auditor's title), and the XBRL
    /// export's state: "createxbrl" while the report is compiled for the company register, the file last filed and who
    /// filed it.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditReportSveDocumentUnit")]
    public partial class TMvAuditReportSveModel : AuditFormMdUnit.TAuditFormMd
    {
        /// <summary>
        /// Made for a form item of the navigation tree, through the class reference's first factory
        /// method; all set-up is left to the base constructor.
        /// </summary>
        public TMvAuditReportSveModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// Made when a stored file is read, through the class reference's second factory method;
        /// the element, the file's version and Options go unchanged to the base constructor.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAuditReportSveModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        /// <summary>
        /// Every field starts empty, false or 0, and each is added through AddModel.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
        {
            AddModel(new TBoolMd("parent-company", false, true), true);
            AddModel(new TBoolMd("createxbrl", false, true), true);
            AddModel(new TStrMd("sign-date-input-str", ""), true);
            AddModel(new TStrMd("sign-place", ""), true);
            // The signers are a grid of three text columns; each column is given an unnamed, empty
            // TStrMd.
            TGridMd Signers = new TGridMd("signer-list");
            Signers.AddModel(new TColMd("first-name", new TStrMd("", "")), true);
            Signers.AddModel(new TColMd("last-name", new TStrMd("", "")), true);
            Signers.AddModel(new TColMd("auditor-title", new TStrMd("", "")), true);
            AddModel(Signers, true);
            AddModel(new TStrMd("last-uploaded-bv-doc", ""), true);
            AddModel(new TStrMd("xbrl-delivered-by", ""), true);
            AddModel(new TStrMd("xbrl-latest-delivered-by", ""), true);
            // The report's settings (its printout prints them): the company form and the content options it allows.
            AddModel(new TIntMd("company-type", 0), true);
            // Fourteen content options, all false at first. Each name becomes its field's id, as
            // with "company-type", which the settings frame looks up by name, so renaming an entry
            // would stop it from matching a field already stored under the old name.
            foreach (string Option in new[] { "author-singular", "the-board", "made-profit", "proposes-dividend", "articles-of-association-contain-dividends",
                "CEO", "one-member", "firm-is-elected-auditor", "list-ABL-21-10", "cash-flow-statement-in-annual-report", "annual-report-in-printed-version",
                "annual-report-was-not-revised-last", "other-committee", "regulations" })
                AddModel(new TBoolMd(Option, false, true), true);
            // The page keeps "sign-date" as a text field of its own, beside the
            // "sign-date-input-str" added above.
            foreach (string Text in new[] { "print-pages", "date-of-auditors-report-last-year", "committee", "regulation-text", "sign-date" })
                AddModel(new TStrMd(Text, ""), true);
        }

        /// <summary>The company form as the report names it.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string CompanyTypeToStr(MetaTMvAuditReportSveModel Self, TRbCompanyType CompanyType)
        {
            // Example: ctFoundationAffiliated, value 7, gives "Stiftelse med anknuten
            // förvaltning".
            switch (CompanyType)
            {
                case TRbCompanyType.ctAB: return "Aktiebolag";
                case TRbCompanyType.ctEF: return "Ekonomisk förening";
                case TRbCompanyType.ctHB: return "Handelsbolag";
                case TRbCompanyType.ctKB: return "Kommanditbolag";
                case TRbCompanyType.ctFoundationAnnualReport: return "Stiftelse som upprättar årsredovisning";
                case TRbCompanyType.ctFoundation: return "Stiftelse";
                case TRbCompanyType.ctFoundationAffiliated: return "Stiftelse med anknuten förvaltning";
                case TRbCompanyType.ctReligiousCommunity: return "Registrerat trossamfund";
                case TRbCompanyType.ctReligiousParish: return "Församling i registrerat trossamfund";
                case TRbCompanyType.ctReligiousOther: return "Annan organisatorisk del av registrerat trossamfund";
                // ctNone and any byte value outside the enum end here and give an empty string.
                default: return "";
            }
        }

        /// <summary>
        /// The year's audit report data (aYear the year's address, aFormId the form's id); nil when the file has none yet.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static TMvAuditReportSveModel GetAuditReportModel(MetaTMvAuditReportSveModel Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear, string aFormId)
        {
            // Example: aYear "Year1" and aFormId "audit-report-data" give
            // "Year1/report-data/audit-report-data", which is then lower-cased to
            // "year1/report-data/audit-report-data". The as cast returns null when no model sits
            // at that address or it is of another class.
            return TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase(aYear + MetaTMvAuditReportSveModel.Instance.GroupString() + "/" + aFormId)) as TMvAuditReportSveModel;
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaTMvAuditReportSveModel : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            /// <summary>
            /// The single class reference that GetAuditReportModel asks for the group; it hides the
            /// base MetaClass's Instance.
            /// </summary>
            public static new MetaTMvAuditReportSveModel Instance = new MetaTMvAuditReportSveModel();

            public MetaTMvAuditReportSveModel()
            {
                FInstanceTypeHandle = typeof(TMvAuditReportSveModel).TypeHandle;
                // Records TAuditFormMd's class reference as this one's parent.
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            /// <summary>
            /// The middle part of the page's address, between the year's address and the form id.
            /// </summary>
            public override string GroupString()
            {
                return "/report-data";
            }

            /// <summary>
            /// The page's form id, which is the same in every year.
            /// </summary>
            public override string HardCodedFormId()
            {
                return "audit-report-data";
            }

            /// <summary>
            /// Makes a new page from a tree item; it returns object, so callers must cast the
            /// result.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvAuditReportSveModel(ItemMd);
            }

            /// <summary>
            /// Makes a page from a stored XML element, passing the file version and Options to the
            /// XML constructor.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvAuditReportSveModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
