// Stand-in for Borland.Vcl's TLabel: a caption shown on a form.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TLabel : TGraphicControl
    {
        public bool Transparent;
        public bool AutoSize = true;
        public bool WordWrap;
        public TWinControl FocusControl;

        public TLabel(Component AOwner) : base(AOwner) { }
    }
}
