// Stand-in for Borland.Vcl's TBitmap: an in-memory bitmap (the graphic a loaded picture holds), loadable from a named image resource of an assembly.
using System;
using System.Drawing;
using System.Reflection;

namespace Borland.Vcl
{
    public enum TTransparentMode { tmAuto, tmFixed }

    public class TBitmap : TGraphic
    {
        /// <summary>How the bitmap is to be drawn: held only, the canvas here draws every bitmap opaque (as with Transparent false).</summary>
        public bool Transparent;
        public TColor TransparentColor;
        public TTransparentMode TransparentMode;

        /// <summary>Loads the image resource ResName (a resource name ending in ResName.bmp or .png); no such resource leaves the bitmap empty.</summary>
        public void LoadFromResourceName(string ResName, string UnitName, Assembly AAssembly, Type AType)
        {
            foreach (string N in AAssembly.GetManifestResourceNames())
                if (N.EndsWith(ResName + ".bmp", StringComparison.OrdinalIgnoreCase) || N.EndsWith(ResName + ".png", StringComparison.OrdinalIgnoreCase))
                {
                    Image = new Bitmap(AAssembly.GetManifestResourceStream(N));
                    return;
                }
        }

        /// <summary>Reads the bitmap from the stream (BMP, PNG ...), from its current position.</summary>
        public void LoadFromStream(TStream Stream)
        {
            using (Image Loaded = Image.FromStream(Stream.Handle))
                Image = new Bitmap(Loaded);
        }

        /// <summary>Writes the bitmap to the stream in BMP format.</summary>
        public void SaveToStream(TStream Stream)
        {
            Image.Save(Stream.Handle, System.Drawing.Imaging.ImageFormat.Bmp);
        }
    }
}
