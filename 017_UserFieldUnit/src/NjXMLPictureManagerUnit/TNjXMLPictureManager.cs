using Borland.Delphi;
using Borland.Vcl;

namespace NjXMLPictureManagerUnit
{
    /// <summary>
    /// The pictures of a template node, kept as one XML document (root "pictures"), which the node frames hand to their
    /// views. No code in the tree adds a picture yet.
    /// </summary>
    [TUnitName("NjXMLPictureManagerUnit")]
    public class TNjXMLPictureManager
    {
        internal IXMLDocument FPictures;

        public TNjXMLPictureManager()
        {
            FPictures = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            FPictures.SetEncoding("utf-8");
            FPictures.AddChild("pictures");
        }

        public void SaveToStream(TStream aStream)
        {
            FPictures.SaveToStream(aStream);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
