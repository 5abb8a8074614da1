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
        public TMvAuditReportSveModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAuditReportSveModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
        {
            AddModel(new TBoolMd("parent-company", false, true), true);
            AddModel(new TBoolMd("createxbrl", false, true), true);
            AddModel(new TStrMd("sign-date-input-str", ""), true);
            AddModel(new TStrMd("sign-place", ""), true);
            TGridMd Signers = new TGridMd("signer-list");
            Signers.AddModel(new TColMd("first-name", new TStrMd("", "")), true);
            Signers.AddModel(new TColMd("last-name", new TStrMd("", "")), true);
            Signers.AddModel(new TColMd("auditor-title", new TStrMd("", "")), true);
            AddModel(Signers, true);
            AddModel(new TStrMd("last-uploaded-bv-doc", ""), true);
            AddModel(new TStrMd("xbrl-delivered-by", ""), true);
            AddModel(new TStrMd("xbrl-latest-delivered-by", ""), true);
        }

        /// <summary>
        /// The year's audit report data (aYear the year's address, aFormId the form's id); nil when the file has none yet.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static TMvAuditReportSveModel GetAuditReportModel(MetaTMvAuditReportSveModel Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear, string aFormId)
        {
            return TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase(aYear + MetaTMvAuditReportSveModel.Instance.GroupString() + "/" + aFormId)) as TMvAuditReportSveModel;
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaTMvAuditReportSveModel : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static new MetaTMvAuditReportSveModel Instance = new MetaTMvAuditReportSveModel();

            public MetaTMvAuditReportSveModel()
            {
                FInstanceTypeHandle = typeof(TMvAuditReportSveModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override string GroupString()
            {
                return "/report-data";
            }

            public override string HardCodedFormId()
            {
                return "audit-report-data";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvAuditReportSveModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvAuditReportSveModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
