using System.IO;
using System.Xml;
using Borland.Vcl;
using Cyvevia.Engines.ReportCompiler;
using DGDStreamUnit;
using DocumentGeneratorModelManagerUnit;
using NjXMLStyleManagerUnit;
using TreeNodeDataUnit;
using TreeNodeHeadFootGroupDataUnit;
using WordProcessorModelUnit;

namespace DocumentGeneratorModelUnit
{
    public partial class TDocumentGeneratorModel
    {
        internal const string cOfficeNamespaceURI = "http://openoffice.org/2000/office";
        internal const string cTextNamespaceURI = "http://openoffice.org/2000/text";

        /// <summary>
        /// Compiles the template into the document aWpModel: the document's RTF file (a new temporary file when it has
        /// none yet) is written by the report compiler. No settings: RTF, no XBRL.
        /// </summary>
        public void CompileDoc(TWordProcessorModel aWpModel, TReportCompilerSettings aSettings)
        {
            TReportCompilerSettings Settings = aSettings ?? new TReportCompilerSettings(null, null, JavaInterfaceTypesUnit.TCompileTarget.ctRTF, "", false, 0);
            if (string.IsNullOrEmpty(Settings.OutputFileName))
            {
                if (string.IsNullOrEmpty(aWpModel.RTFFileName))
                    aWpModel.RTFFileName = Path.ChangeExtension(Path.GetTempFileName(), ".rtf");
                Settings.OutputFileName = aWpModel.RTFFileName;
            }
            Compile(Settings);
        }

        /// <summary>
        /// Compiles the template into the settings' output file (with an XBRL instance the XBRL export's document);
        /// true when the report compiler wrote it.
        /// </summary>
        public bool CompileDoc(TReportCompilerSettings aSettings)
        {
            return Compile(aSettings);
        }

        internal bool Compile(TReportCompilerSettings aSettings)
        {
            string TemplateFile = Path.ChangeExtension(Path.GetTempFileName(), ".sxw");
            int ReferenceId = 0;
            Cyvevia.Engines.ReportCompiler.AjReport.IXbrlDataApi XbrlDataApi = Cyvevia.Engines.ReportCompiler.AjReport.AjHtmlOutputer.DataAPI;
            try
            {
                WriteCompilerTemplate(TemplateFile);
                TDocumentGeneratorModelManager Manager = FModelManager as TDocumentGeneratorModelManager;
                // The document is compiled under a compilation reference of its own (its id the document's data id), which
                // answers the report compiler's questions on the document's values (CA addresses through the document's
                // data provider, DC addresses from its forms) and, with an XBRL instance, on the instance's tags. A data
                // API a caller has handed the compiler already stays.
                AuditStorageUnit.TAuditStorageUnit Document = Manager == null || Manager.StorageUnit == null ? null : Manager.StorageUnit.Owner as AuditStorageUnit.TAuditStorageUnit;
                ReferenceId = ReportCompilerReferenceUnit.TReportCompilerReferenceList.GetInstance().Add(Manager, Document != null ? Document.GetDataProvider() : new DataProviderUnit.TDataProvider(), aSettings.XBRLInstance);
                if (CaCompilerAddress.DataAPI == null)
                    CaCompilerAddress.DataAPI = new ReportCompilerReferenceUnit.TReportCompilerCaDataApi();
                if (DcCompileAddress.DataAPI == null)
                    DcCompileAddress.DataAPI = new ReportCompilerReferenceUnit.TReportCompilerDcDataApi();
                if (aSettings.XBRLInstance != null)
                    Cyvevia.Engines.ReportCompiler.AjReport.AjHtmlOutputer.DataAPI = new ReportCompilerReferenceUnit.TReportCompilerXbrlDataApi();
                bool UseSumFieldAddress = Manager != null && Manager.Settings.UseSumFieldAddress;
                bool Result = ReportCompilerManager.INSTANCE.CompileFile(TemplateFile, aSettings.OutputFileName, ReportCompilerManager.iuCA | ReportCompilerManager.iuDC, 0, "", 0, "", ReferenceId, 1, "", UseSumFieldAddress, aSettings.Serialize());
                aSettings.NewRtfFileGenerated = Result;
                return Result;
            }
            finally
            {
                if (ReferenceId != 0)
                    ReportCompilerReferenceUnit.TReportCompilerReferenceList.GetInstance().Delete(ReferenceId);
                Cyvevia.Engines.ReportCompiler.AjReport.AjHtmlOutputer.DataAPI = XbrlDataApi;
                File.Delete(TemplateFile);
            }
        }

        /// <summary>
        /// Writes the template as the report compiler reads it: a zip of content.xml (the content of every template
        /// node, depth first, in the office body) and styles.xml (the "Standard" master page on the page bounds of the
        /// template's root, with the header and footer of its header/footer group, and a plain style for each paragraph
        /// and text style the text names).
        /// </summary>
        public void WriteCompilerTemplate(string aFileName)
        {
            TTreeNodeData Root = (TTreeNodeData)FDGDStream.RootTreeNodeData;
            XmlDocument Content = NewOfficeDocument("document-content");
            Content.DocumentElement.AppendChild(Content.CreateElement("office", "automatic-styles", cOfficeNamespaceURI));
            XmlElement Body = (XmlElement)Content.DocumentElement.AppendChild(Content.CreateElement("office", "body", cOfficeNamespaceURI));
            WriteNode(Root, Body);
            XmlDocument Styles = NewOfficeDocument("document-styles");
            XmlElement NamedStyles = (XmlElement)Styles.DocumentElement.AppendChild(Styles.CreateElement("office", "styles", cOfficeNamespaceURI));
            XmlElement PageMaster = TreeNodePageSettingsDataUnit.TTreeNodePageSettingsData.WritePageMaster(
                Styles.DocumentElement.AppendChild(Styles.CreateElement("office", "automatic-styles", cOfficeNamespaceURI)), Root.GetCurrentBounds());
            PageMaster.SetAttribute("name", TNjXMLStyleManager.StyleNamespaceURI, "pm1");
            XmlElement MasterPage = (XmlElement)Styles.DocumentElement.AppendChild(Styles.CreateElement("office", "master-styles", cOfficeNamespaceURI))
                .AppendChild(Styles.CreateElement("style", "master-page", TNjXMLStyleManager.StyleNamespaceURI));
            MasterPage.SetAttribute("name", TNjXMLStyleManager.StyleNamespaceURI, "Standard");
            MasterPage.SetAttribute("page-master-name", TNjXMLStyleManager.StyleNamespaceURI, "pm1");
            TTreeNodeHeadFootGroupData HeadFootGroup = TTreeNodeHeadFootGroupData.Find(Root);
            if (HeadFootGroup != null)
            {
                WriteNode(HeadFootGroup.Header, (XmlElement)MasterPage.AppendChild(Styles.CreateElement("style", "header", TNjXMLStyleManager.StyleNamespaceURI)));
                WriteNode(HeadFootGroup.Footer, (XmlElement)MasterPage.AppendChild(Styles.CreateElement("style", "footer", TNjXMLStyleManager.StyleNamespaceURI)));
            }
            WriteTextStyles(Content, NamedStyles);
            WriteTextStyles(Styles, NamedStyles);
            using (Ionic.Zip.ZipFile Zip = new Ionic.Zip.ZipFile())
            {
                Zip.AddEntry("content.xml", Content.OuterXml, System.Text.Encoding.UTF8);
                Zip.AddEntry("styles.xml", Styles.OuterXml, System.Text.Encoding.UTF8);
                Zip.Save(aFileName);
            }
        }

        /// <summary>
        /// An empty office document (root office:aRootName) declaring the template's namespaces.
        /// </summary>
        internal static XmlDocument NewOfficeDocument(string aRootName)
        {
            IXMLDocument Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            Doc.AddChild(aRootName);
            TDGDStream.SetNameSpaces(Doc);
            XmlDocument NameSpaces = new XmlDocument();
            NameSpaces.LoadXml(Doc.GetXML().Text);
            XmlDocument Result = new XmlDocument();
            Result.AppendChild(Result.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement Root = (XmlElement)Result.AppendChild(Result.CreateElement("office", aRootName, cOfficeNamespaceURI));
            foreach (XmlAttribute Declaration in NameSpaces.DocumentElement.Attributes)
                Root.SetAttributeNode((XmlAttribute)Result.ImportNode(Declaration, true));
            return Result;
        }

        /// <summary>
        /// Adds to aStyles a plain style (no settings of its own) for each style name the paragraphs (family "paragraph")
        /// and spans (family "text") of aDocument give that aStyles lacks: the report compiler looks up each by its name. A
        /// paragraph that names none is given OpenOffice's default paragraph style, "Standard".
        /// </summary>
        internal static void WriteTextStyles(XmlDocument aDocument, XmlElement aStyles)
        {
            foreach (XmlElement Element in aDocument.GetElementsByTagName("*", cTextNamespaceURI))
            {
                string Family = Element.LocalName == "p" ? "paragraph" : Element.LocalName == "span" ? "text" : null;
                string Name = Element.GetAttribute("style-name", cTextNamespaceURI);
                if (Family == "paragraph" && Name == "")
                    Element.SetAttribute("style-name", cTextNamespaceURI, Name = "Standard");
                bool Found = Family == null;
                foreach (XmlElement Style in aStyles.ChildNodes)
                    Found = Found || Style.GetAttribute("name", TNjXMLStyleManager.StyleNamespaceURI) == Name;
                if (Found)
                    continue;
                XmlElement NewStyle = (XmlElement)aStyles.AppendChild(aStyles.OwnerDocument.CreateElement("style", "style", TNjXMLStyleManager.StyleNamespaceURI));
                NewStyle.SetAttribute("name", TNjXMLStyleManager.StyleNamespaceURI, Name);
                NewStyle.SetAttribute("family", TNjXMLStyleManager.StyleNamespaceURI, Family);
            }
        }

        internal static void WriteNode(TTreeNodeData aNode, XmlElement aBody)
        {
            // the header/footer group's header and footer go to the master page, not the body
            if (aNode is TTreeNodeHeadFootGroupData)
                return;
            if (aNode.NodeElement != null)
            {
                foreach (XmlNode child in ((XmlNode)aNode.NodeElement.GetDOMNode()).ChildNodes)
                    aBody.AppendChild(aBody.OwnerDocument.ImportNode(child, true));
            }
            foreach (TTreeNodeData child in aNode.FChildren)
                WriteNode(child, aBody);
        }
    }
}
