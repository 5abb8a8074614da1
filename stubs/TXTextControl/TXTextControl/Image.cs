// Stand-in for TX Text Control's Image: an image in the document.
namespace TXTextControl
{
    public class Image
    {
        public Image()
        {
        }

        public Image(System.Drawing.Image Image)
        {
            this.Picture = Image;
        }

        /// <summary>The picture shown; null until one is given.</summary>
        internal System.Drawing.Image Picture { get; }

        public string Name { get; set; } = "";
        public bool Sizeable { get; set; } = true;
        public bool Moveable { get; set; } = true;

        /// <summary>Where the image stands: a text position, or a page and a location on it.</summary>
        internal int TextPosition { get; set; } = -1;
        internal int Page { get; set; }
        internal System.Drawing.Point Location { get; set; }
        internal HorizontalAlignment Alignment { get; set; }
        internal ImageInsertionMode InsertionMode { get; set; }
    }
}
