using Borland.Vcl;
using DGDStreamUnit;
using DocumentGeneratorTypes;
using DocumentGeneratorUITypes;
using NjXMLFieldFormatManagerUnit;
using NjXMLStyleManagerUnit;

namespace DgdFrameFactoryUnit
{
    /// <summary>
    /// What a node frame is made with (the node kinds' GetFrame): the template's document kinds, styles, field formats
    /// and stream, the text frame's paragraph bookmark, the table frame's usages and page break option.
    /// </summary>
    [Borland.Delphi.TUnitName("DgdFrameFactoryUnit")]
    public class TFrameParameters
    {
        public TStrings DocumentKinds;
        public TNjXMLStyleManager StyleManager;
        public TNjXMLFieldFormatManager FieldFormatManager;
        public TDGDStream DGDStream;
        public string BookmarkId = "";
        public TDgdParagraphOption DgdParagraphOption;
        public TXmlTableUsages TableUsages;
        public TShowNoPageBreak ShowNoPageBreak;
    }
}
