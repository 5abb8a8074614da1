// Stand-in for Borland.Vcl's TPanel: a container control.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPanel : TCustomControl
    {
        public TPanel(Component AOwner) : base(AOwner) { }
    }
}
