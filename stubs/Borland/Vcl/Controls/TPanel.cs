// Stand-in for Borland.Vcl's TPanel: a container control with a caption.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPanel : TCustomControl
    {
        public int BevelOuter;
        public int BevelInner;
        public int BorderWidth;

        public TPanel(Component AOwner) : base(AOwner) { }
    }
}
