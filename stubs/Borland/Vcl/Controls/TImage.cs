// Stand-in for Borland.Vcl's TImage: a graphic control whose canvas holds its picture (blank where the picture data is missing).
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TImage : TGraphicControl
    {
        public TPicture Picture = new TPicture();

        public TImage(Component AOwner) : base(AOwner) { }
    }
}
