/*
 * Tests the XBRL export of an audit document and its checks. NewDocument builds an in-memory
 * storage unit: a financial year, fundamental data with the company name and number, signed audit
 * report data, and one template whose XML text holds a field tagged for two taxonomy ids. The
 * export test swaps the global app and sets the compiler's static data API, then reads the XHTML
 * report and the XML instance back to check the tagged name, the context and the schema reference.
 * The other tests cover the PreCondition error flags and CheckSsn. The collection attribute keeps
 * these tests from running in parallel with the other tests of the same xUnit collection.
 */
using System;
using System.IO;
using System.Xml;
using AuditReportSveDocumentUnit;
using AuditStorageUnit;
using Borland.Vcl;
using BvExportXbrlUnit;
using Cyvevia.Engines.ReportCompiler;
using DocumentGeneratorModelUnit;
using MvFundamentalDataUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using TreeNodeDataUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The XBRL annual report: a document filled in (its company, financial year, audit report data and the audit report's
    /// template with a value tagged for the register) exported as the XBRL filing's report file and instance, in the program's
    /// XBRL project (Sve_Xbrl.wkx beside the program).
    /// </summary>
    [Collection("PrintTexts")]
    public class XbrlExportTests
    {
        /// <summary>
        /// Internal so other test classes can build the same document. The template guid is set on
        /// the template, the node guid on its text node.
        /// </summary>
        internal const string AuditReportTemplate = "{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}";
        internal const string AuditReportNode = "{48A32182-16A8-47DD-BD34-56FB945629A4}";

        /// <summary>The company name, as the form engine's data hands it to the report compiler.</summary>
        class DcData : IDcDataAPI
        {
            /// <summary>
            /// Every address is a string whose value is the company name, so the DC field in the
            /// template text compiles to that name.
            /// </summary>
            public int valueTypeDC(long wpDataId, string address) { return CompilerFieldType.STRING; }
            public bool valueAsBooleanDC(long wpDataId, string address) { return false; }
            public double valueAsNumberDC(long wpDataId, string address, out bool isEmptyValue) { isEmptyValue = true; return 0; }
            public string valueAsStringDC(long wpDataId, string address) { return "Exempel AB"; }
            public string valueAsDateTimeDC(long wpDataId, string address) { return ""; }
            /// <summary>
            /// A single form instance, numbered 0, which matches the instance attribute of the
            /// template's address.
            /// </summary>
            public int[] getFormInstancesDC(long wpDataId, string form) { return new[] { 0 }; }
            public int getNumberOfEndlessRowsDC(long wpDataId, string address) { return 0; }
        }

        /// <summary>
        /// A saved document of the company with the current financial year, its audit report data (signed) and the audit
        /// report's template, whose text tags the company's name for the register.
        /// </summary>
        internal static TAuditStorageUnit NewDocument(string aCompanyIdNo, out TMvAuditReportSveModel aAuditReport)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            // Builds the model path root, then years, then current.
            Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            Unit.FinancialYears.AddFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            // A file name in the temp folder. Nothing is written there by this method.
            Unit.FileName = Path.Combine(Path.GetTempPath(), "Exempel.wka");
            TMd Tree = Unit.GetTreeModel(true);
            TMvFormItemMd Item = (TMvFormItemMd)Tree.AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 3, "{F0D}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            // Execute creates the form's model, which GetAuditFormMd then returns so its fields
            // can be filled in by name.
            Item.Execute();
            TMd Fundamental = Item.GetAuditFormMd();
            ((TStrMd)Fundamental.FindModel("firmname-edit", false)).Value = "Exempel AB";
            ((TStrMd)Fundamental.FindModel("corporate-idno-edit", false)).Value = aCompanyIdNo;
            // Same steps for the audit report data. Its form model comes back through the out
            // parameter so tests can change it.
            Item = (TMvFormItemMd)Tree.AddModel(new TMvFormItemMd("TMvAuditReportSveModel", "audit-report-data", "Revisionsberättelse", 0, "{ARD}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            Item.Execute();
            aAuditReport = (TMvAuditReportSveModel)Item.GetAuditFormMd();
            ((TStrMd)aAuditReport.FindModel("sign-date-input-str", false)).Value = "2024-03-01";
            ((TStrMd)aAuditReport.FindModel("sign-place", false)).Value = "Stockholm";
            TGridMd Signers = (TGridMd)aAuditReport.FindModel("signer-list", false);
            // AddRow makes row 0. GetCell takes column then row, so (0,0) is the signer's name and
            // (1,0) the signer's role.
            Signers.AddRow();
            ((TStrMd)Signers.GetCell(0, 0)).Value = "Anna";
            ((TStrMd)Signers.GetCell(1, 0)).Value = "Revisor";

            TDocumentGeneratorModel Template = Unit.DgdModelManager.InsertModel(1);
            // The template is marked as the audit report template by its document guid.
            AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(Template).TemplateDocIdGuid = AuditReportTemplate;
            TTreeNodeData Root = (TTreeNodeData)Template.DGDStream.RootTreeNodeData;
            // An A4 page in centimetres with the given margins.
            Root.SetPageBounds(new DocumentGeneratorTypes.TXMLPageBounds { PageWidthAsCM = 21, PageHeightAsCM = 29.7, LeftMarginAsCM = 2.5, RightMarginAsCM = 2, TopMarginAsCM = 2, BottomMarginAsCM = 2 });
            IXMLDocument Text = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            // The field's xbrl attribute is an escaped list naming the same element for two
            // taxonomy ids. The address points at DC form B1, instance 0, which DcData answers.
            Text.LoadFromXML("<text xmlns:text=\"http://openoffice.org/2000/text\"><text:p>Till bolagsstämman i <field xbrl=\"&lt;list&gt;&lt;value taxonomy=&quot;64&quot; element=&quot;se-cd-base:ForetagetsNamn&quot;/&gt;&lt;value taxonomy=&quot;65&quot; element=&quot;se-cd-base:ForetagetsNamn&quot;/&gt;&lt;/list&gt;\"><address id=\"name\" kind=\"DC\" form=\"B1\" instance=\"0\" row=\"-1\" field=\"1\"/></field></text:p></text>");
            // The text becomes the element of a new child node under the template's root.
            Root.AddChild(new TTreeNodeData(AuditReportNode)).NodeElement = Text.GetDocumentElement();
            return Unit;
        }

        [Fact]
        public void TheAuditReportExported_IsWrittenWithTheCompanyNameTagged_AndTheInstanceDocumentHoldsIt()
        {
            AuditAppUnit.TAuditApp OldApp = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            // The global app is replaced for the export and restored in finally.
            AuditAppUnit.Units.AuditAppUnit.AuditApp = new AuditAppUnit.AuditApp();
            TAuditStorageUnit Unit = NewDocument("556677-8899", out TMvAuditReportSveModel AuditReport);
            // A static setting that this test leaves in place.
            DcCompileAddress.DataAPI = new DcData();
            TBvExportXbrl Export = new TBvExportXbrl(Unit);
            string Xhtml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xhtml");
            // The instance file has the same base name as the report, with the extension changed.
            string InstanceFile = Path.ChangeExtension(Xhtml, ".xml");
            try
            {
                // the export as the filing makes it: the document's taxonomy (not a parent company) in the program's project
                Assert.True(Export.DoExport(Export.GetTaxonomyIds(), "SEK", Xhtml, InstanceFile));

                XmlDocument Report = new XmlDocument();
                Report.Load(Xhtml);
                XmlNamespaceManager Ns = new XmlNamespaceManager(Report.NameTable);
                Ns.AddNamespace("h", "http://www.w3.org/1999/xhtml");
                Ns.AddNamespace("ix", "http://www.xbrl.org/2013/inlineXBRL");
                // the report file: the template's text, its company name tagged for the register
                Assert.Equal("Till bolagsstämman i Exempel AB", Report.SelectSingleNode("/h:html/h:body//h:p", Ns).InnerText);
                Assert.Equal("Exempel AB", Report.SelectSingleNode("//h:p//ix:nonNumeric[@name='se-cd-base:ForetagetsNamn'][@contextRef='period0']", Ns).InnerText);

                XmlDocument Doc = new XmlDocument();
                Doc.Load(InstanceFile);
                Ns = new XmlNamespaceManager(Doc.NameTable);
                Ns.AddNamespace("xbrli", "http://www.xbrl.org/2003/instance");
                Ns.AddNamespace("link", "http://www.xbrl.org/2003/linkbase");
                Ns.AddNamespace("xlink", "http://www.w3.org/1999/xlink");
                Ns.AddNamespace("se-cd-base", "http://www.taxonomier.se/se/fr/cd-base/2020-12-01");
                // Although the field is tagged for two taxonomies, the document yields only id 64.
                Assert.Equal(new[] { 64 }, Export.GetTaxonomyIds());
                Assert.Equal("Exempel AB", Doc.SelectSingleNode("//se-cd-base:ForetagetsNamn[@contextRef='period0']", Ns).InnerText);
                // The context identifier is the company number passed to NewDocument, and the
                // period equals the financial year set there.
                Assert.Equal("556677-8899", Doc.SelectSingleNode("//xbrli:context[@id='period0']//xbrli:identifier", Ns).InnerText);
                Assert.Equal("2023-01-01", Doc.SelectSingleNode("//xbrli:context[@id='period0']//xbrli:startDate", Ns).InnerText);
                Assert.Equal("2023-12-31", Doc.SelectSingleNode("//xbrli:context[@id='period0']//xbrli:endDate", Ns).InnerText);
                Assert.Equal("http://www.taxonomier.se/se/fr/rar.xsd", Doc.SelectSingleNode("//link:schemaRef/@xlink:href", Ns).Value);
            }
            finally
            {
                AuditAppUnit.Units.AuditAppUnit.AuditApp = OldApp;
                File.Delete(Xhtml);
                File.Delete(InstanceFile);
            }
        }
            [Fact]
        public void PreCondition_ListsAMissingSignerAndAnOrganisationNumberWithAWrongCheckDigit()
        {
            // The number differs from the valid one only in its last digit. The JSON orgnr carries
            // the same wrong number without the hyphen.
            TAuditStorageUnit Unit = NewDocument("556677-8890", out TMvAuditReportSveModel AuditReport);
            ((TStrMd)((TGridMd)AuditReport.FindModel("signer-list", false)).GetCell(1, 0)).Value = "";

            // The first argument is null.
            TXbrlErrors Errors = TBvExportXbrl.PreCondition(null, Unit, true, JsonUnit.TJsonParser.Parse("{\"orgnr\": \"5566778890\"}"));

            // The flags are combined with OR, so exactly these two must be raised and no other.
            Assert.Equal(TXbrlErrors.xeCompanySSNIsWrong | TXbrlErrors.xeAuditReportSignatureDateMissing, Errors);
        }

        [Fact]
        public void PreCondition_WithoutTheAuditReportTemplate_FlagsAnOldUnconnectedAuditReport()
        {
            TAuditStorageUnit Unit = NewDocument("556677-8899", out _);
            // With every template deleted, the audit report has no template to connect to.
            AuditWpRoutinesUnit.TWpRoutines.DeleteAllDgdTemplates(Unit);

            TXbrlErrors Errors = TBvExportXbrl.PreCondition(null, Unit, true, JsonUnit.TJsonParser.Parse("{\"orgnr\": \"5566778899\"}"));

            Assert.Equal(TXbrlErrors.xeOldAuditReport | TXbrlErrors.xeAuditReportUnconnected, Errors);
        }

        [Fact]
        public void CheckSsn_TellsOrganisationAndPersonalNumbersByLengthAndCheckDigit()
        {
            string Number = "5566778899";
            // The same ten digits pass, while a changed last digit or a nine-digit number fails.
            Assert.True(SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref Number, false));
            Number = "5566778898";
            Assert.False(SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref Number, false));
            Number = "556677889";
            Assert.False(SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref Number, false));
            // a personal number: 10 digits or 12 with the century; an organisation number's month part is no month
            Number = "191212121212";
            // With the century the twelve digits pass as a personal number. The ten-digit
            // validation refuses the same twelve-digit string.
            Assert.True(SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref Number, false, SSNNumberUnit.TValidationType.vtPersonNumber));
            Assert.False(SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref Number, false, SSNNumberUnit.TValidationType.ValidatePersonns10));
            Number = "5566778899";
            Assert.False(SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref Number, false, SSNNumberUnit.TValidationType.vtPersonNumber));
            Number = "1212121212";
            Assert.True(SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref Number, false, SSNNumberUnit.TValidationType.ValidatePersonns10));
        }
    }
}
