// Stand-in for Borland.Vcl's TCustomPanel (ExtCtrls): a container control with a caption, bevels and a border; nothing is drawn.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomPanel : TCustomControl
    {
        public TAlignment Alignment = TAlignment.taCenter;
        public TBevelCut BevelInner = TBevelCut.bvNone;
        public TBevelCut BevelOuter = TBevelCut.bvRaised;
        public TBevelWidth BevelWidth = (TBevelWidth)1;
        public TBevelEdges BevelEdges = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
        public TBorderStyle BorderStyle = TBorderStyle.bsNone;

        public TCustomPanel(Component AOwner) : base(AOwner) { }
    }
}
