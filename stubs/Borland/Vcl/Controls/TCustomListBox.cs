// Stand-in for Borland.Vcl's TCustomListBox: a list box with a canvas for owner drawing; nothing is painted on screen, so OnDrawItem is held, not raised.
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TListBoxStyle { lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable }

    public class TCustomListBox : TCustomListControl
    {
        TCanvas FCanvas;

        public TListBoxStyle Style;
        public int ItemHeight = 13;
        public TDrawItemEvent OnDrawItem;

        public TCustomListBox(Component AOwner) : base(AOwner) { }

        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null)
                    FCanvas = new TCanvas(Width, Height);
                return FCanvas;
            }
        }
    }
}
