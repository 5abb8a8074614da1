// Stand-in for Borland.Vcl's TSpeedButton: a flat button that raises OnClick when clicked.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TSpeedButton : TGraphicControl
    {
        public bool Flat;
        public bool Down;
        public bool AllowAllUp;
        public int GroupIndex;
        public TBitmap Glyph = new TBitmap();

        public TSpeedButton(Component AOwner) : base(AOwner) { }
    }
}
