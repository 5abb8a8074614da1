// Stand-in for Borland.Vcl's TPanel: a container control.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPanel : TCustomPanel
    {
        public TPanel(Component AOwner) : base(AOwner) { }
    }
}
