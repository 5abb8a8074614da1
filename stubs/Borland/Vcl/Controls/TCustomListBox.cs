// Stand-in for Borland.Vcl's TCustomListBox: a list box with a canvas for owner drawing and OnDrawItem.
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TListBoxStyle { lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable, lbVirtual, lbVirtualOwnerDraw }

    public class TCustomListBox : TCustomListControl
    {
        TCanvas FCanvas;

        public TListBoxStyle Style;
        public int ItemHeight = 13;
        public bool MultiSelect;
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

        public bool Sorted
        {
            get { return FItems.Sorted; }
            set { FItems.Sorted = value; }
        }

        /// <summary>Paints the visible items: OnDrawItem for owner-drawn lists, else the item text.</summary>
        public override void Invalidate()
        {
            for (int I = 0; I < FItems.Count && I * ItemHeight < Height; I++)
            {
                TRect R = new TRect(0, I * ItemHeight, ClientWidth, (I + 1) * ItemHeight);
                TOwnerDrawState State = I == ItemIndex ? TOwnerDrawState.odSelected : 0;
                if (Style != TListBoxStyle.lbStandard && OnDrawItem != null)
                    OnDrawItem(this, I, R, State);
                else
                {
                    Canvas.FillRect(R);
                    Canvas.TextOut(R.Left + 2, R.Top, FItems[I]);
                }
            }
        }
    }
}
