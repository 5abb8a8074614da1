// Stand-in for Borland.Vcl's TPageControl: a windowed page control; its pages are not needed by the parts built.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPageControl : TWinControl
    {
        public TPageControl(Component AOwner) : base(AOwner) { }
    }
}
