// Stand-in for Borland.Vcl's TFrame: the frame class that designed frames derive from.
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TFrame : TCustomFrame
    {
        public TFrame(Component AOwner) : base(AOwner) { }
    }
}
