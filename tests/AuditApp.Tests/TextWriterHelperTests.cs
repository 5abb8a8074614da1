/*
 * Checks the helpers that turn styled text into document XML. A paragraph with its own font
 * settings becomes a paragraph of its base style that holds a span of a generated text style; text
 * gets tab and line-break elements; and conditional sections wrap paragraphs. The first test puts
 * such a body into a document generator model, writes a compiler template file from it, compiles
 * that file and checks the resulting paragraphs. The last test checks how the address manager
 * turns the addresses in a condition into numbered references.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Borland.Vcl;
using Cyvevia.Engines.ReportCompiler;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using NaCyveviaAddressUnit;
using NjXMLAddressManagerUnit;
using NjXMLStyleManagerUnit;
using TextWriterHelperUnit;
using TreeNodeDataUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class TextWriterHelperTests
    {
        /// <summary>
        /// Namespace URIs used to read attributes and to query compiled content; the style and body
        /// XML built below declare the same ones.
        /// </summary>
        const string TextNs = "http://openoffice.org/2000/text";
        const string StyleNs = "http://openoffice.org/2000/style";
        const string FoNs = "http://www.w3.org/1999/XSL/Format";

        /// <summary>
        /// The base style Standard has an Arial font and a zero left margin. Paragraph styles built
        /// by Paragraph name it as their parent, so their own settings are compared against these.
        /// </summary>
        static TNjXMLStyleManager Styles()
        {
            TNjXMLStyleManager manager = new TNjXMLStyleManager();
            manager.LoadFromXML("<styles xmlns:style=\"" + StyleNs + "\" xmlns:fo=\"" + FoNs + "\">" +
                "<style:style style:name=\"Standard\" style:family=\"paragraph\"><style:properties style:font-name=\"Arial\" fo:margin-left=\"0cm\"/></style:style></styles>");
            return manager;
        }

        /// <summary>A paragraph style on Standard with the given own settings (style:properties attributes).</summary>
        static TXMLParagraphStyle Paragraph(TNjXMLStyleManager aManager, string aProperties)
        {
            IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            doc.LoadFromXML("<style:style xmlns:style=\"" + StyleNs + "\" xmlns:fo=\"" + FoNs + "\" style:name=\"Edited\" style:family=\"paragraph\" style:parent-style-name=\"Standard\">" +
                "<style:properties " + aProperties + "/></style:style>");
            string name = "";
            // CreateXMLStyle takes the name by reference; it starts empty here, and the returned
            // object is cast to a paragraph style.
            return (TXMLParagraphStyle)TNjXMLStyleManager.CreateXMLStyle(doc.GetDocumentElement(), ref name, aManager);
        }

        /// <summary>
        /// An empty text element serves as the body that paragraphs and sections are appended to.
        /// </summary>
        static IXMLNode NewNodeElement()
        {
            IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            doc.LoadFromXML("<text xmlns:text=\"" + TextNs + "\"/>");
            return doc.GetDocumentElement();
        }

        static XmlElement Dom(IXMLNode aNode)
        {
            // GetDOMNode yields the underlying XmlNode, which is cast so that attributes can be
            // read by local name and namespace.
            return (XmlElement)(XmlNode)aNode.GetDOMNode();
        }

        [Fact]
        public void TextWithFontStyleAndConditionalSectionsIsWrittenAndCompiled()
        {
            TNjXMLStyleManager styles = Styles();
            TNjXMLAddressManager addresses = new TNjXMLAddressManager();
            IXMLNode body = NewNodeElement();

            // Bold is not one of Standard's settings, so the call returns the span inside the new
            // paragraph, and the text goes into that span.
            IXMLNode span = TTextWriterHelper.AddParagraphStyle(body, "Standard", Paragraph(styles, "fo:font-weight=\"bold\""), styles);
            // The tab and the newline become a tab-stop element and a line-break element between
            // text nodes, as checked below.
            TTextWriterHelper.WriteTextAsXml(span, "Summa:\t100\nSlut", null, null);
            foreach (string condition in new[] { "1 > 0", "1 > 2" })
            {
                IXMLNode paragraph = null, saved = null;
                // Called before and after each conditional paragraph with the same ref variables,
                // which carry the state from the first call to the second.
                TTextWriterHelper.WriteSectionAsXml(ref body, ref paragraph, ref saved, "", condition, "", true, false, addresses, null, null, null, null, null, null);
                TTextWriterHelper.WriteTextAsXml(TTextWriterHelper.AddParagraphStyle(body, "Standard", Paragraph(styles, ""), styles), "Villkor " + condition, null, null);
                TTextWriterHelper.WriteSectionAsXml(ref body, ref paragraph, ref saved, "", condition, "", true, false, addresses, null, null, null, null, null, null);
            }

            // The paragraph is Standard (its paragraph settings are Standard's); the bold text is in a span of a new text style.
            XmlElement first = (XmlElement)Dom(body).FirstChild;
            Assert.Equal("Standard", first.GetAttribute("style-name", TextNs));
            XmlElement spanElement = (XmlElement)first.FirstChild;
            Assert.Equal("span", spanElement.LocalName);
            Assert.Equal("T1", spanElement.GetAttribute("style-name", TextNs));
            TXMLFontStyle spanStyle = (TXMLFontStyle)styles.FindStyle("T1");
            // StylesUsed is a flag set: only the bit at puBold's position is set, since bold is
            // the span's only own setting.
            Assert.Equal((TXMLFontStylesUsed)(1 << (int)TXMLFontStyleUsed.puBold), spanStyle.StylesUsed);

            TDocumentGeneratorModel model = new TDocumentGeneratorModelManager().InsertModel(1);
            ((TTreeNodeData)model.DGDStream.RootTreeNodeData).AddChild(new TTreeNodeData("n1")).NodeElement = body;
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sxw");
            try
            {
                // The body was attached as node n1 of a new model; the template goes to a
                // temporary .sxw file, is compiled without export, and is deleted in finally.
                model.WriteCompilerTemplate(file);
                OpenOfficeCompiledDocuments docs;
                using (ReportCompiler compiler = new ReportCompiler { XmlZipFile = new FileInfo(file) })
                    docs = compiler.CompileWithNoExport();
                XmlNamespaceManager ns = new XmlNamespaceManager(docs.Content.NameTable);
                ns.AddNamespace("text", TextNs);
                XmlNode[] paragraphs = docs.Content.SelectNodes("//text:p", ns).Cast<XmlNode>().ToArray();
                // The paragraph under 1 > 2 is gone, and InnerText skips the empty tab and
                // line-break elements, so the text reads Summa:100Slut.
                Assert.Equal(new[] { "Summa:100Slut", "Villkor 1 > 0" }, paragraphs.Select(p => p.InnerText));
                Assert.Equal(new[] { "#text", "text:tab-stop", "#text", "text:line-break", "#text" },
                    paragraphs[0].SelectSingleNode("text:span", ns).ChildNodes.Cast<XmlNode>().Select(n => n.Name));
                Assert.Empty(docs.Content.GetElementsByTagName("sec"));
                Assert.NotNull(new Cyvevia.Engines.ReportCompiler.AjReport.AjXmlReport(docs));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SpansCarryOnlyOwnFontSettingsAndReuseAlikeStyles()
        {
            TNjXMLStyleManager styles = Styles();
            // The font name is Standard's own; a paragraph giving the same font name and Standard's margin needs no span.
            IXMLNode plain = TTextWriterHelper.AddParagraphStyle(NewNodeElement(), "Standard", Paragraph(styles, "style:font-name=\"Arial\""), styles);
            Assert.Equal("p", plain.GetLocalName());
            // Two bold paragraphs share one text style.
            IXMLNode a = TTextWriterHelper.AddParagraphStyle(NewNodeElement(), "Standard", Paragraph(styles, "fo:font-weight=\"bold\""), styles);
            // The second bold paragraph has the same own settings as the first, so it reuses T1
            // instead of getting a T2.
            IXMLNode b = TTextWriterHelper.AddParagraphStyle(NewNodeElement(), "Standard", Paragraph(styles, "fo:font-weight=\"bold\""), styles);
            Assert.Equal("T1", Dom(a).GetAttribute("style-name", TextNs));
            Assert.Equal("T1", Dom(b).GetAttribute("style-name", TextNs));
            Assert.Null(styles.FindStyle("T2"));
            // Other paragraph settings make a new paragraph style that keeps its font: no span.
            IXMLNode indented = TTextWriterHelper.AddParagraphStyle(NewNodeElement(), "Standard", Paragraph(styles, "fo:margin-left=\"2cm\" fo:font-weight=\"bold\""), styles);
            Assert.Equal("p", indented.GetLocalName());
            // A margin that differs from Standard's makes a paragraph style of its own, P1, which
            // also holds the bold, so the element stays a plain p.
            Assert.Equal("P1", Dom(indented).GetAttribute("style-name", TextNs));
        }

        [Fact]
        public void CompressConditionNamesEachAddressByItsIndexOnce()
        {
            TXMLAddress cash = new TXMLAddress("");
            cash.Kind = TXMLAddressKind.akCA;
            cash.CaAddress = new TNaCyveviaAddress("cash");
            TXMLAddress debt = new TXMLAddress("");
            debt.Kind = TXMLAddressKind.akCA;
            debt.CaAddress = new TNaCyveviaAddress("debt");
            TNjXMLAddressManager manager = new TNjXMLAddressManager();

            // Concatenation puts each address's text form into the condition; cash appears twice.
            string compressed = manager.CompressCondition(cash + " > 0 and " + cash + " < " + debt);

            // Addresses are numbered in order of first appearance, cash 0 and debt 1, and the
            // second cash reuses 0, so the manager ends with two entries.
            Assert.Equal("[0] > 0 and [0] < [1]", compressed);
            Assert.Equal(2, manager.Count);
            Assert.Equal("debt", ((TNaCyveviaAddress)manager[1].CaAddress.GetAsObject()).Address);
            // A condition without addresses comes back unchanged.
            Assert.Equal("1 > 0", manager.CompressCondition("1 > 0"));
        }
    }
}
