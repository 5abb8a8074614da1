// Stand-in for Borland.Vcl's TLabel: a caption shown on a form.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TLabel : TGraphicControl
    {
        public bool Transparent;

        public TLabel(Component AOwner) : base(AOwner) { }
    }
}
