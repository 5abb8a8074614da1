/*
 * Opens a document generator template in its view, adds a header/footer group through the view's
 * commands, and gives that group's header a text. The template then goes through a save-and-load
 * round trip and the report compiler. The assertions show the header text landing on the compiled
 * styles' standard master page and not in the body content.
 */
using System.IO;
using System.Xml;
using Borland.Vcl;
using Cyvevia.Engines.ReportCompiler;
using DocGenViewUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using TreeNodeDataUnit;
using TreeNodeHeadFootGroupDataUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class DocGenViewTests
    {
        [Fact]
        public void AHeaderFooterGroupAddedInTheShownTemplateIsCompiledOntoThePage()
        {
            TDocumentGeneratorModel model = new TDocumentGeneratorModelManager().InsertModel(1);
            ValsaRen.TMEPViewManager viewManager = new ValsaRen.TMEPViewManager(new TForm(null, 0, TFormBorderStyle.bsSizeable));
            // ShowView creates the view that the manager then exposes through View, and the cast
            // below relies on that.
            viewManager.ShowView(model, null);
            TDocGenView view = (TDocGenView)viewManager.View;
            // The group can be added only once here: the check turns false right after the first
            // add.
            Assert.True(view.Commands.CanAddHeadFootGroup());
            view.Commands.AddHeadFootGroup();
            Assert.False(view.Commands.CanAddHeadFootGroup());

            // The header gets a text; the template is saved and read back (as a template archive does), then compiled.
            TTreeNodeData root = (TTreeNodeData)model.DGDStream.RootTreeNodeData;
            IXMLDocument text = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            text.LoadFromXML("<text xmlns:text=\"http://openoffice.org/2000/text\"><text:p>Årsredovisning</text:p></text>");
            TTreeNodeHeadFootGroupData.Find(root).Header.NodeElement = text.GetDocumentElement();
            TMemoryStream stream = new TMemoryStream();
            model.DGDStream.SaveToStream(stream);
            // The stream is rewound so that loading reads what was just saved from its start.
            stream.Position = 0;
            model.DGDStream.LoadFromStream(stream);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sxw");
            try
            {
                model.WriteCompilerTemplate(file);
                OpenOfficeCompiledDocuments docs;
                // The using block disposes the compiler as soon as the compile returns, while the
                // compiled documents stay in docs.
                using (ReportCompiler compiler = new ReportCompiler { XmlZipFile = new FileInfo(file) })
                    docs = compiler.CompileWithNoExport();
                // The XPath below uses the style prefix, which must be bound through a namespace
                // manager.
                XmlNamespaceManager ns = new XmlNamespaceManager(docs.Styles.NameTable);
                ns.AddNamespace("style", "http://openoffice.org/2000/style");
                Assert.Equal("Årsredovisning", docs.Styles.SelectSingleNode("//style:master-page[@style:name='Standard']/style:header", ns).InnerText);
                // The template has no body text, so the content's text is empty; the header text
                // lives only in the styles.
                Assert.Equal("", docs.Content.DocumentElement.InnerText);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
