/*
 * Builds a document with models and a Delf form, compiles templates whose fields name CA and DC
 * addresses, and checks the values that reach an XBRL instance and a printed word-processor
 * document. The constructor sets up shared state in a fixed order: the model-address plug-in,
 * cleared DataAPI statics, a new application object, a document with an empty first signer row,
 * and form B1 loaded as a package with values in f1 and in the second endless-table row.
 * NewTemplate puts a text into a template. Tag and Mv build the xbrl attribute and the CA address
 * markup. Compile writes a project file, builds an instance over the document's first financial
 * year, compiles the template into it, exports it and reloads it, and Facts reads the facts back
 * by element.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using AuditReportSveDocumentUnit;
using AuditStorageUnit;
using Borland.Vcl;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using Cyvevia.Engines.ReportCompiler;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfModelManagerUnit;
using DocumentGeneratorModelUnit;
using MvModelUnit;
using TreeNodeDataUnit;
using XbrlInstanceUnit;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;
using Path = System.IO.Path;

namespace AuditApp.Tests
{
    /// <summary>
    /// A document's template compiled by CompileDoc reads its fields from the document: CA addresses (model addresses) from
    /// its models, DC addresses from its Delf forms, in loops over a grid's rows and an endless table's rows. The values
    /// are seen as the facts the compile tags into an XBRL instance, and in the word-processor document a printout makes
    /// from its template.
    /// </summary>
    [Collection("PrintTexts")]
    public class CompileDocDataApiTests : IDisposable
    {
        /// <summary>
        /// The Delf package loaded in the constructor and unloaded in Dispose; every DC address
        /// built here names it.
        /// </summary>
        const string Pkg = "CompileDocPkg";
        /// <summary>
        /// Must match the uri Compile writes into the project's taxonomy, since Facts finds facts
        /// by this namespace and not by prefix.
        /// </summary>
        const string Ns = "http://www.taxonomier.se/se/fr/cd-base/2020-12-01";
        /// <summary>
        /// A fresh GUID folder per test instance, so project, instance, report and RTF files of
        /// different tests never share a path; Dispose deletes it with its contents.
        /// </summary>
        readonly string FDir = Path.Combine(Path.GetTempPath(), "compiledocdata" + Guid.NewGuid().ToString("N"));
        readonly TAuditStorageUnit FUnit;
        readonly TDelfModelManager FForms;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the application object
        /// from before the constructor replaces it, and Dispose puts it back for later tests.
        /// </summary>
        readonly AuditAppUnit.TAuditApp FOldApp = AuditAppUnit.Units.AuditAppUnit.AuditApp;

        public CompileDocDataApiTests()
        {
            Directory.CreateDirectory(FDir);
            // the program's start registers the model addresses' plug-in; the compile hands in its own data APIs when none is set
            new MvCyveviaAddressFactoryUnit.TMvCyveviaAddressPlugin().RegisterAddress();
            // Both are statics, so each test clears them rather than inheriting whatever an
            // earlier test left there.
            CaCompilerAddress.DataAPI = null;
            DcCompileAddress.DataAPI = null;

            // the document, in the program (its application object sets up the document's model managers): its company (the
            // fundamental data form) and the audit report's signers, the first row empty
            AuditAppUnit.Units.AuditAppUnit.AuditApp = new AuditAppUnit.AuditApp();
            // The out parameter gives the audit report model; inserting a row at index 0 moves the
            // filled signer row to index 1, which the loop test relies on.
            FUnit = XbrlExportTests.NewDocument("556677-8899", out TMvAuditReportSveModel AuditReport);
            ((TGridMd)AuditReport.FindModel("signer-list", false)).InsertRow(0);

            // its Delf form B1: field f1 on page sid1, an endless table e1 (field f2) whose second row is filled
            DomKnow Engine = new DomKnow(Pkg);
            // Each add returns the new node's index, which is then passed as the parent of the
            // nodes below it; a field holds its text in a string "value" attribute.
            Form F = new Form("B1", 5);
            int Page = F.add(new Group("sid1", Group.TagPage));
            F.add(new Attr("value", DelfType.typeString), F.add(new Group("f1", Group.TagField), Page));
            int E1 = F.add(new Group("e1", Group.TagEndless), Page);
            F.add(new Attr("value", DelfType.typeString), F.add(new Group("f2", Group.TagField), E1));
            F.add(new Attr(Form.RowCountName, DelfType.typeInt), E1);
            Engine.addForm(F);
            // Registers the package under Pkg; this must precede GetInstance and every address
            // naming Pkg.
            EngineApi.LoadPackage(Engine);
            FForms = TDelfModelManager.GetInstance(FUnit.StorageUnit, Pkg);
            // Creates instance 0 of form id "1", the form and instance the templates' DC addresses
            // name.
            FForms.InsertModel("1", 0);
            // Row -1 and an empty endless name address a field on the page itself; the last
            // argument true requires the address to exist. The second call writes row 1 of e1, so
            // row 0 stays empty.
            TDelfAttributes.SetStringAttribute(TDelfAddressFactory.New(Pkg, FForms.RootId, "1", 0, "sid1", "", "", -1, "f1", "value", true), "Stockholm");
            TDelfAttributes.SetStringAttribute(TDelfAddressFactory.New(Pkg, FForms.RootId, "1", 0, "sid1", "", "e1", 1, "f2", "value", true), "Revision");
        }

        public void Dispose()
        {
            // Dispose undoes the constructor: application object restored, form manager destroyed,
            // package unloaded, folder deleted.
            AuditAppUnit.Units.AuditAppUnit.AuditApp = FOldApp;
            FForms.Destroy();
            EngineApi.UnloadPackage(Pkg);
            Directory.Delete(FDir, true);
        }

        /// <summary>A new template of the identifier in the document: one text node of the text (in text:p elements).</summary>
        TDocumentGeneratorModel NewTemplate(int aIdentifier, string aText)
        {
            // The root node gets A4 page bounds in centimetres (21 by 29.7); the text becomes the
            // element of one new child node keyed by a fresh GUID.
            TDocumentGeneratorModel Result = FUnit.DgdModelManager.InsertModel(aIdentifier);
            TTreeNodeData Root = (TTreeNodeData)Result.DGDStream.RootTreeNodeData;
            Root.SetPageBounds(new DocumentGeneratorTypes.TXMLPageBounds { PageWidthAsCM = 21, PageHeightAsCM = 29.7, LeftMarginAsCM = 2.5, RightMarginAsCM = 2, TopMarginAsCM = 2, BottomMarginAsCM = 2 });
            IXMLDocument Text = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            // The wrapper declares the text prefix, without which the text:p elements in aText
            // would be unbound and the XML would not parse.
            Text.LoadFromXML("<text xmlns:text=\"http://openoffice.org/2000/text\">" + aText + "</text>");
            Root.AddChild(new TTreeNodeData(Guid.NewGuid().ToString())).NodeElement = Text.GetDocumentElement();
            return Result;
        }

        static string Tag(string aElement)
        {
            // The markup is entity-escaped because it sits inside a double-quoted attribute;
            // unescaped, Tag("Ort") is a list with one value of taxonomy 64 and element
            // se-cd-base:Ort, the taxonomy id Compile gives both the project file and the
            // instance.
            return "&lt;list&gt;&lt;value taxonomy=&quot;64&quot; element=&quot;se-cd-base:" + aElement + "&quot;/&gt;&lt;/list&gt;";
        }

        static string Mv(TMd aModel, string aSubPath = "")
        {
            // The MV address is the model's own address string with aSubPath appended, so a path
            // such as "/no-such-field" names something below the model.
            return "<address kind=\"CA\"><addr factory=\"MV\" address=\"" + aModel.GetAddress().GetAsString() + aSubPath + "\"/></address>";
        }

        /// <summary>Compiles a template of the text into an instance of the elements' taxonomy; the facts it holds, by element.</summary>
        XmlDocument Compile(string aText)
        {
            // Declares the prefix with Ns and the four string elements, with duration period, that
            // the tests tag; a fact for any other element would have no declaration here.
            string Taxonomy = "<namespace prefix=\"se-cd-base\" uri=\"" + Ns + "\"/>" + string.Concat(new[] { "ForetagetsNamn", "Ort", "Undertecknare", "Verksamhet" }
                .Select(E => "<element ref=\"se-cd-base:" + E + "\" type=\"string\" period=\"duration\"/>"));
            string ProjectFile = Path.Combine(FDir, "project.wkx");
            // One archive holding one master taxonomy, id 64, with those elements; TXbrlProject
            // reads this file.
            File.WriteAllText(ProjectFile, "<xbrl-project><archive description=\"Bolagsverket\"><taxonomy id=\"64\" description=\"RAR\" type=\"master\" schema-ref=\"http://www.taxonomier.se/se/fr/rar.xsd\">"
                + Taxonomy + "</taxonomy></archive></xbrl-project>");
            // Six start/end pairs; only the first is filled, with financial year 1 of the
            // document, and the rest keep their default values.
            Borland.Delphi.TDateTime[][] Dates = new Borland.Delphi.TDateTime[6][];
            for (int I = 0; I < 6; I++)
                Dates[I] = new Borland.Delphi.TDateTime[2];
            Dates[0][0] = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(FUnit, 1);
            Dates[0][1] = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(FUnit, 1);
            TXbrlInstance Instance = new TXbrlInstance(new[] { 64 }, new XbrlProjectUnit.TXbrlProject(ProjectFile), Dates, XbrlPackageTypes.TXBRLNumFormat.xnfNumDotComma, XbrlPackageTypes.TXBRLDateFormat.xdfNone, CompDataUnit.TCompData.GetCompanyIdNo(FUnit));

            // The template's identifier is 2, kept apart from 3, which the print test uses for its
            // connected template.
            TDocumentGeneratorModel Template = NewTemplate(2, aText);
            // The settings carry the instance the compile tags facts into and a report path inside
            // FDir.
            Template.CompileDoc(new TReportCompilerSettings(null, Instance, JavaInterfaceTypesUnit.TCompileTarget.ctApplet, Path.Combine(FDir, "report.xhtml"), false, 0));
            string InstanceFile = Path.Combine(FDir, "instance.xml");
            // Exported and reloaded from disk, so the assertions see the facts as the written
            // instance holds them.
            Instance.Export(InstanceFile, "", XbrlPackageTypes.TXbrlHandleDuplicates.dhValidateOnlyFlands);
            XmlDocument Result = new XmlDocument();
            Result.Load(InstanceFile);
            return Result;
        }

        static string[] Facts(XmlDocument aInstance, string aElement)
        {
            // Matches by local name and namespace uri; an element with no fact gives an empty
            // array.
            return aInstance.GetElementsByTagName(aElement, Ns).Cast<XmlNode>().Select(N => N.InnerText).ToArray();
        }

        [Fact]
        public void TheTemplateReadsTheDocumentsModelsAndFormsInLoopsOverTheirRows()
        {
            TMd FirmName = FUnit.ModelManager.Model.FindModel("firmname-edit", true);
            TGridMd Signers = (TGridMd)FUnit.ModelManager.Model.FindModel("signer-list", true);
            // The template has a paragraph of two fields (CA company name, DC form 1 field 1
            // outside any row), then two sections looping over the signer grid and over field 2's
            // endless table. Inside a loop, the same address as the loop, row -1 for DC, reads the
            // current row.
            XmlDocument Instance = Compile(
                "<text:p><field xbrl=\"" + Tag("ForetagetsNamn") + "\">" + Mv(FirmName) + "</field>"
                + " <field xbrl=\"" + Tag("Ort") + "\"><address kind=\"DC\" form=\"1\" instance=\"0\" row=\"-1\" field=\"1\"/></field></text:p>"
                + "<section><loop>" + Mv(Signers) + "</loop><content><text:p><field xbrl=\"" + Tag("Undertecknare") + "\">" + Mv(Signers, "/" + Signers.GetModel(0).Id) + "</field></text:p></content></section>"
                + "<section><loop><address kind=\"DC\" form=\"1\" instance=\"0\" row=\"-1\" field=\"2\"/></loop><content><text:p><field xbrl=\"" + Tag("Verksamhet")
                + "\"><address kind=\"DC\" form=\"1\" instance=\"0\" row=\"-1\" field=\"2\"/></field></text:p></content></section>");

            // Plain fields outside a loop give one fact each.
            Assert.Equal(new[] { "Exempel AB" }, Facts(Instance, "ForetagetsNamn"));
            Assert.Equal(new[] { "Stockholm" }, Facts(Instance, "Ort"));
            // the loops reach the second rows (the first are empty: an empty value is tagged as no fact)
            Assert.Equal(new[] { "Anna" }, Facts(Instance, "Undertecknare"));
            Assert.Equal(new[] { "Revision" }, Facts(Instance, "Verksamhet"));
        }

        [Fact]
        public void AnAddressThatNamesNothingOfTheDocumentGivesAnEmptyValue()
        {
            // The owner of the company-name field is the fundamental data form; sub-paths under it
            // that do not exist build addresses naming nothing.
            TMd Fundamental = FUnit.ModelManager.Model.FindModel("firmname-edit", true).Owner;
            // Each address misses: a missing model field, form 7 never loaded, instance 3 of form
            // 1 never made, and a missing list as loop with a field inside it.
            XmlDocument Instance = Compile(
                "<text:p><field xbrl=\"" + Tag("ForetagetsNamn") + "\">" + Mv(Fundamental, "/no-such-field") + "</field>"
                + " <field xbrl=\"" + Tag("Ort") + "\"><address kind=\"DC\" form=\"7\" instance=\"0\" row=\"-1\" field=\"1\"/></field>"
                + " <field xbrl=\"" + Tag("Verksamhet") + "\"><address kind=\"DC\" form=\"1\" instance=\"3\" row=\"-1\" field=\"1\"/></field></text:p>"
                + "<section><loop>" + Mv(Fundamental, "/no-such-list") + "</loop><content><text:p><field xbrl=\"" + Tag("Undertecknare") + "\">"
                + Mv(Fundamental, "/no-such-list/name") + "</field></text:p></content></section>");

            // The compile does not fail; every such field gives an empty value, which is tagged as
            // no fact.
            Assert.Empty(Facts(Instance, "ForetagetsNamn"));
            Assert.Empty(Facts(Instance, "Ort"));
            Assert.Empty(Facts(Instance, "Verksamhet"));
            Assert.Empty(Facts(Instance, "Undertecknare"));
        }

        [Fact]
        public void AWordProcessorDocumentPrinted_IsMadeFromItsTemplate_ItsRtfFileHoldingTheTextAndTheFieldsValue()
        {
            // The report generator manager singleton is registered with the container ahead of the
            // GetInstance call that prints below.
            DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(ReportGeneratorManagerUnit.IReportGeneratorManager), new ReportGeneratorManagerUnit.TReportGeneratorManagerSingelton());
            // the document made from the template of its identifier (the connected template): text and a DC field of form 1
            NewTemplate(3, "<text:p>Revision i <field><address kind=\"DC\" form=\"1\" instance=\"0\" row=\"-1\" field=\"1\"/></field></text:p>");
            // Identifier 3 matches the template just made; the RTF file goes into FDir so Dispose
            // removes it.
            WordProcessorModelUnit.TWordProcessorModel Document = FUnit.WpModelManager.InsertModel(3);
            Document.Title = "Berättelse";
            Document.RTFFileName = Path.Combine(FDir, "document.rtf");

            WpReportUnit.TWpReport Report = new WpReportUnit.TWpReport(FUnit, Document);
            ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(null).Print(Report);

            // The RTF holds both the template's literal text and the value of form 1's field f1
            // put in for the field.
            Assert.Contains("Revision i ", File.ReadAllText(Document.RTFFileName));
            Assert.Contains("Stockholm", File.ReadAllText(Document.RTFFileName));
            // Every page's body rows are flattened and each row's column texts joined with "|";
            // after dropping empty rows only the title row and the paragraph row remain.
            string[] Rows = Report.PageColl.Cast<AlreVia.TPage>().SelectMany(P => P.Body.Cast<AlreVia.TRowObj>())
                .Select(R => string.Join("|", R.ColumnColl.Cast<AlreVia.TPrnTextObj>().Select(T => T.Text))).ToArray();
            Assert.Equal(new[] { "Berättelse", "Revision i Stockholm" }, Rows.Where(R => R != "").ToArray());
        }
    }
}
