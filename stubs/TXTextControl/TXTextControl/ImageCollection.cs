// Stand-in for TX Text Control's ImageCollection: the document's images; adding or removing one is a change of the document.
using System;
using System.Drawing;

namespace TXTextControl
{
    public class ImageCollection : ItemList<Image>
    {
        private readonly Action FChanged;

        internal ImageCollection(Action Changed)
        {
            FChanged = Changed;
        }

        /// <summary>Inserts at a text position (-1: the input position).</summary>
        public bool Add(Image Image, HorizontalAlignment Alignment, int TextPosition, ImageInsertionMode InsertionMode)
        {
            Image.Alignment = Alignment;
            Image.TextPosition = TextPosition;
            Image.InsertionMode = InsertionMode;
            return Insert(Image);
        }

        public bool Add(Image Image, int TextPosition)
        {
            Image.TextPosition = TextPosition;
            return Insert(Image);
        }

        /// <summary>Places the image on a page at a location (twips).</summary>
        public bool Add(Image Image, int Page, Point Location, ImageInsertionMode InsertionMode)
        {
            Image.Page = Page;
            Image.Location = Location;
            Image.InsertionMode = InsertionMode;
            return Insert(Image);
        }

        public bool Remove(Image Image)
        {
            if (!Items.Remove(Image))
                return false;
            FChanged();
            return true;
        }

        private bool Insert(Image Image)
        {
            if (Items.Contains(Image))
                return false;
            Items.Add(Image);
            FChanged();
            return true;
        }
    }
}
