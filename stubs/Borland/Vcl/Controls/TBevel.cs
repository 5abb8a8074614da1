// Stand-in for Borland.Vcl's TBevel: a framing line on a form.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TBevel : TGraphicControl
    {
        public TBevel(Component AOwner) : base(AOwner) { }
    }
}
