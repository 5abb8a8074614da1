using Borland.Delphi;
using Borland.Vcl;

namespace NjXMLFieldFormatManagerUnit
{
    /// <summary>
    /// The field formats of a document generator template, kept as one XML document (root "field-formats"), which the
    /// node frames hand to their views. No code in the tree adds a format yet.
    /// </summary>
    [TUnitName("NjXMLFieldFormatManagerUnit")]
    public class TNjXMLFieldFormatManager
    {
        internal IXMLDocument FFormats;

        public TNjXMLFieldFormatManager()
        {
            FFormats = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            FFormats.SetEncoding("utf-8");
            FFormats.AddChild("field-formats");
        }

        public void SaveToStream(TStream aStream)
        {
            FFormats.SaveToStream(aStream);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
