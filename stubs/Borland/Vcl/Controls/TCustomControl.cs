// Stand-in for Borland.Vcl's TCustomControl: a windowed control that paints itself.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomControl : TWinControl
    {
        public TCustomControl(Component AOwner) : base(AOwner) { }
    }
}
