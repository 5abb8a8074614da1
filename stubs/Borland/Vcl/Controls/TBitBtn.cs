// Stand-in for Borland.Vcl's TBitBtn (Buttons): a button with a glyph; the glyph is not kept.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TBitBtn : TButton
    {
        public TBitBtn(Component AOwner) : base(AOwner) { }
    }
}
