/*
 * Holds the options for one report compile run and renders some of them as a small UTF-8 XML
 * document. The constructor fills every field except NewRtfFileGenerated. Serialize writes four
 * text elements under a ReportCompilerSettings root: compile target, whether an XBRL instance is
 * present, highlighting, and page offset. The output file name and data provider events are kept
 * but not serialized.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace DocumentGeneratorModelUnit
{
    [TUnitName("DocumentGeneratorModelUnit")]
    public class TReportCompilerSettings 
    {
        /// <summary>
        /// Gives lowercase "true"/"false" for the XML text, instead of the capitalised form that
        /// bool.ToString would produce.
        /// </summary>
        internal string WriteBoolString(bool aValue)
        {
            string result;
            if (aValue)
            {
                result = "true";
            }
            else
            {
                result = "false";
            }
            return result;
        }

    
        public DGDStreamUnit.TDataProviderEventList DataProviderEvents;
        public XbrlInstanceUnit.TXbrlInstance XBRLInstance;
        public string OutputFileName;
        /// <summary>
        /// The constructor never sets this, so it starts false.
        /// </summary>
        public bool NewRtfFileGenerated;
        public bool HighLightXBRL;
        public JavaInterfaceTypesUnit.TCompileTarget CompileTarget;
        public int PageNoOffset;
        public TReportCompilerSettings([DefaultParameterValue(null)] DGDStreamUnit.TDataProviderEventList aDataProviderEvents, [DefaultParameterValue(null)] XbrlInstanceUnit.TXbrlInstance aXBRLInstance, [DefaultParameterValue(JavaInterfaceTypesUnit.TCompileTarget.ctRTF)] JavaInterfaceTypesUnit.TCompileTarget aCompileTarget, [In, DefaultParameterValue("")] string aOutputFileName, [DefaultParameterValue(false)] bool aHighLightXBRL, [DefaultParameterValue(0)] int aPageNoOffset)
        {
            XBRLInstance = aXBRLInstance;
            DataProviderEvents = aDataProviderEvents;
            CompileTarget = aCompileTarget;
            HighLightXBRL = aHighLightXBRL;
            PageNoOffset = aPageNoOffset;
            OutputFileName = aOutputFileName;
        }
    
        public string Serialize()
        {
            string result;
    
            IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            doc.SetEncoding("utf-8");
            IXMLNode rootNode = doc.AddChild("ReportCompilerSettings");
            // The enum is written as its integer value, not its name, so a reader must map the
            // number back to a target.
            AddTextNode(rootNode, "CompileTarget", Borland.Vcl.Units.SysUtils.IntToStr((int) CompileTarget));
            // Only the presence of an instance is recorded; nothing from the instance itself goes
            // into the XML.
            AddTextNode(rootNode, "AddXbrl", WriteBoolString(XBRLInstance != null));
            AddTextNode(rootNode, "HighLightXBRL", WriteBoolString(HighLightXBRL));
            AddTextNode(rootNode, "PageNoOffset", Borland.Vcl.Units.SysUtils.IntToStr(PageNoOffset));
            result = doc.GetXML().Text;
            doc = null;
            return result;
        }
    
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Index -1 appends the new element after its siblings, so elements appear in the order
        /// Serialize adds them.
        /// </summary>
        private static void AddTextNode(IXMLNode ParentNode, [In] string NodeName, [In] string NodeText)
        {
            IXMLNode node = ParentNode.AddChild(NodeName, -1);
            node.SetText(NodeText);
        }
    }
}
