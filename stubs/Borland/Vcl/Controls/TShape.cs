// Stand-in for Borland.Vcl's TShape: a control that shows a plain figure (a rectangle) on a form; nothing is drawn.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TShape : TGraphicControl
    {
        public TShape(Component AOwner) : base(AOwner) { }
    }
}
