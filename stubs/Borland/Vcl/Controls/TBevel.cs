// Stand-in for Borland.Vcl's TBevel (ExtCtrls): a line or box drawn on a form; nothing to hold here.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TBevel : TGraphicControl
    {
        public TBevel(Component AOwner) : base(AOwner) { }
    }
}
