using Borland.Vcl;
using DGDStreamUnit;
using DocumentGeneratorTypes;
using NjXMLFieldFormatManagerUnit;
using NjXMLStyleManagerUnit;

namespace DgdFrameFactoryUnit
{
    /// <summary>
    /// What a node frame is made with (the node kinds' GetFrame): the template's document kinds, styles, field formats
    /// and stream, and the text frame's paragraph bookmark.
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
    }
}
