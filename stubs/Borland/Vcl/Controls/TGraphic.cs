// Stand-in for Borland.Vcl's TGraphic: an image held as a System.Drawing image.
using System;
using System.Drawing;

namespace Borland.Vcl
{
    /// <summary>
    /// Unlike the VCL's abstract TGraphic, this class is concrete and holds the image itself.
    /// </summary>
    public class TGraphic : IDisposable
    {
        internal Image Image;

        public bool Empty { get { return Image == null; } }
        public int Width { get { return Image == null ? 0 : Image.Width; } }
        public int Height { get { return Image == null ? 0 : Image.Height; } }

        public void Free() { Dispose(); }

        public virtual void Dispose()
        {
            if (Image != null)
                Image.Dispose();
            Image = null;
        }
    }
}
