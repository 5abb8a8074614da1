// Stand-in for Borland.Vcl's TScrollBox: a container control whose child controls scroll; nothing is drawn.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TScrollBox : TWinControl
    {
        public TScrollBox(Component AOwner) : base(AOwner) { }
    }
}
