/*
 * Tests the document generator's compile template. The first test builds a page with text nodes in
 * OpenOffice text XML, including a field and conditional sections, and writes the model as an .sxw
 * compiler template. It then compiles that template with the ReportCompiler, with field values
 * supplied through DcCompileAddress.DataAPI. It checks the output paragraphs and page style. The
 * second test checks that Assign gives a model its own copy of the node text, by changing the
 * source after the copy.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Borland.Vcl;
using Cyvevia.Engines.ReportCompiler;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using TreeNodeDataUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// A template compiled by the report compiler: the compile step, run on the template CompileDoc writes.
    /// </summary>
    public class CompileDocTests
    {
        /// <summary>The DC data provider the host hands the report compiler: values by form and field.</summary>
        class DcData : IDcDataAPI
        {
            /// <summary>
            /// Keys are the form and field attributes joined by "/", for example "B1/2" for the
            /// profit field.
            /// </summary>
            public readonly System.Collections.Generic.Dictionary<string, object> Values = new System.Collections.Generic.Dictionary<string, object>();

            /// <summary>
            /// The address arrives as an XML element string; its form and field attributes give the
            /// key. A missing key makes TryGetValue leave value null.
            /// </summary>
            object Get(string address)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(address);
                object value;
                Values.TryGetValue(doc.DocumentElement.GetAttribute("form") + "/" + doc.DocumentElement.GetAttribute("field"), out value);
                return value;
            }

            public int valueTypeDC(long wpDataId, string address)
            {
                object value = Get(address);
                // The type is chosen by the stored value's runtime type. A double is NUMBER, a
                // string is STRING, and anything else, including a missing value, is UNDEFINED.
                return value is double ? CompilerFieldType.NUMBER : value is string ? CompilerFieldType.STRING : CompilerFieldType.UNDEFINED;
            }
            /// <summary>
            /// Booleans, dates, several instances and endless rows are not used by these templates,
            /// so these members return fixed values.
            /// </summary>
            public bool valueAsBooleanDC(long wpDataId, string address) { return false; }
            public double valueAsNumberDC(long wpDataId, string address, out bool isEmptyValue)
            {
                object value = Get(address);
                // Any value that is not a double is reported empty, with 0.
                isEmptyValue = !(value is double);
                return value is double ? (double)value : 0;
            }
            public string valueAsStringDC(long wpDataId, string address) { return Get(address) as string; }
            public string valueAsDateTimeDC(long wpDataId, string address) { return ""; }
            /// <summary>
            /// Every form has the single instance 0.
            /// </summary>
            public int[] getFormInstancesDC(long wpDataId, string form) { return new[] { 0 }; }
            public int getNumberOfEndlessRowsDC(long wpDataId, string address) { return 0; }
        }

        /// <summary>
        /// Bound to the text prefix, both in the fragments AddTextNode wraps and in the XPath
        /// below.
        /// </summary>
        const string TextNs = "http://openoffice.org/2000/text";

        /// <summary>
        /// Wraps the fragment in a text element that declares the text prefix, so "text:p" parses.
        /// It then adds a child node with a fresh GUID name and gives it the wrapper element.
        /// </summary>
        static TTreeNodeData AddTextNode(TTreeNodeData aParent, string aXml)
        {
            IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            doc.LoadFromXML("<text xmlns:text=\"" + TextNs + "\">" + aXml + "</text>");
            TTreeNodeData node = aParent.AddChild(new TTreeNodeData(System.Guid.NewGuid().ToString()));
            node.NodeElement = doc.GetDocumentElement();
            return node;
        }

        [Fact]
        public void TemplateWithTextFieldAndConditionIsCompiledIntoTheReport()
        {
            TDocumentGeneratorModel model = new TDocumentGeneratorModelManager().InsertModel(1);
            TTreeNodeData root = (TTreeNodeData)model.DGDStream.RootTreeNodeData;
            // A 21 x 29.7 cm page with a 2.5 cm left margin. Two of these bounds are checked in
            // the compiled styles.
            root.SetPageBounds(new DocumentGeneratorTypes.TXMLPageBounds { PageWidthAsCM = 21, PageHeightAsCM = 29.7, LeftMarginAsCM = 2.5, RightMarginAsCM = 2, TopMarginAsCM = 2, BottomMarginAsCM = 2 });
            // The field reads B1 field 1, so this paragraph compiles to "Firma: Exempel AB".
            TTreeNodeData first = AddTextNode(root, "<text:p>Firma: <field><address id=\"name\" kind=\"DC\" form=\"B1\" instance=\"0\" row=\"-1\" field=\"1\"/></field></text:p>");
            // A child of the first node. Profit 1500 > 0 keeps this section, and max-dec 0 prints
            // "1500".
            AddTextNode(first, "<section condition=\"[profit] &gt; 0\"><content><text:p>Vinst <field><address id=\"profit\" kind=\"DC\" form=\"B1\" instance=\"0\" row=\"-1\" field=\"2\"/><format min-dec=\"0\" max-dec=\"0\"/></field></text:p></content></section>");
            // Profit 1500 fails "< 0", so "Förlust" is dropped while "Slut" is kept.
            AddTextNode(root, "<section condition=\"[profit] &lt; 0\"><content><text:p>Förlust</text:p></content></section><text:p>Slut</text:p>");
            DcData data = new DcData();
            data.Values["B1/1"] = "Exempel AB";
            data.Values["B1/2"] = 1500.0;
            // The compiler reads field values through this static provider.
            DcCompileAddress.DataAPI = data;

            // A random temp .sxw file, deleted in finally.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sxw");
            try
            {
                model.WriteCompilerTemplate(file);
                OpenOfficeCompiledDocuments docs;
                using (ReportCompiler compiler = new ReportCompiler { XmlZipFile = new FileInfo(file) })
                {
                    compiler.SetAddressInterface(new DcCompileAddress(0, "", 0, 1));
                    // The compiler is disposed once compiling is done, and the result is read
                    // after that.
                    docs = compiler.CompileWithNoExport();
                }
                XmlNamespaceManager ns = new XmlNamespaceManager(docs.Content.NameTable);
                ns.AddNamespace("office", "http://openoffice.org/2000/office");
                ns.AddNamespace("text", TextNs);
                // Only body-level paragraphs are taken, by their InnerText, so the dropped section
                // leaves three paragraphs.
                string[] paragraphs = docs.Content.SelectNodes("/office:document-content/office:body/text:p", ns).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
                Assert.Equal(new[] { "Firma: Exempel AB", "Vinst 1500", "Slut" }, paragraphs);
                // The report is laid out on the "Standard" master page, on the template's page bounds.
                ns.AddNamespace("style", "http://openoffice.org/2000/style");
                // Finds the page master named by the "Standard" master page's page-master-name,
                // then takes its properties.
                XmlElement page = (XmlElement)docs.Styles.SelectSingleNode("//style:page-master[@style:name=//style:master-page[@style:name='Standard']/@style:page-master-name]/style:properties", ns);
                // The margin and page size attributes are in the XSL-FO namespace.
                Assert.Equal("2.5cm", page.GetAttribute("margin-left", "http://www.w3.org/1999/XSL/Format"));
                Assert.Equal("29.7cm", page.GetAttribute("page-height", "http://www.w3.org/1999/XSL/Format"));
                // The compiled documents must also load as an AjXmlReport.
                Assert.NotNull(new Cyvevia.Engines.ReportCompiler.AjReport.AjXmlReport(docs));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnAssignedTemplateCompilesItsOwnCopyOfTheText()
        {
            TDocumentGeneratorModelManager manager = new TDocumentGeneratorModelManager();
            TDocumentGeneratorModel source = manager.InsertModel(1);
            TTreeNodeData node = AddTextNode((TTreeNodeData)source.DGDStream.RootTreeNodeData, "<text:p>Kopierad</text:p>");
            TDocumentGeneratorModel copy = manager.InsertModel(2);
            // The source node's text changes after Assign. The copy must still write "Kopierad",
            // so Assign must not share the node's DOM with the source.
            copy.Assign(source);
            ((System.Xml.XmlNode)node.NodeElement.GetDOMNode()).FirstChild.InnerText = "Ändrad";

            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sxw");
            try
            {
                copy.WriteCompilerTemplate(file);
                // The template is read back without compiling, and its whole content text is
                // compared.
                OpenOfficeCompiledDocuments docs = new OpenOfficeCompiledDocuments(file);
                Assert.Equal("Kopierad", docs.Content.DocumentElement.InnerText);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
