// Stand-in for Borland.Vcl's TGroupBox (StdCtrls): a captioned container control; nothing is drawn.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TGroupBox : TCustomControl
    {
        public TGroupBox(Component AOwner) : base(AOwner) { }
    }
}
