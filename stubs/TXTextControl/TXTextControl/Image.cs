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
        public System.Drawing.Image Picture { get; }

        public string Name { get; set; } = "";
        public bool Sizeable { get; set; } = true;
        public bool Moveable { get; set; } = true;

        /// <summary>Where the image stands: a text position, or a page and a location on it.</summary>
        public int TextPosition { get; internal set; } = -1;
        public int Page { get; internal set; }
        public System.Drawing.Point Location { get; internal set; }
        public HorizontalAlignment Alignment { get; internal set; }
        public ImageInsertionMode InsertionMode { get; internal set; }
    }
}
