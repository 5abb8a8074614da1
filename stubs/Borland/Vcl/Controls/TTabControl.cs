// Stand-in for Borland.Vcl's TTabControl: a windowed tab control; its tabs are not needed by the parts built.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TTabControl : TWinControl
    {
        public TTabControl(Component AOwner) : base(AOwner) { }
    }
}
