// Stand-in for Borland.Vcl's TMetafile (Graphics unit): an enhanced metafile picture, loaded from a file (the file is not kept open).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Borland.Vcl
{
    public class TMetafile : TGraphic
    {
        public void LoadFromFile(string FileName)
        {
            using (Stream S = new MemoryStream(File.ReadAllBytes(FileName)))
            using (Metafile M = new Metafile(S))
                Image = new Bitmap(M);
        }
    }
}
