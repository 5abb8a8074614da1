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
        public TMeasureItemEvent OnMeasureItem;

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

        public int Count { get { return Items.Count; } }

        /// <summary>The VCL selects every item only in a multi-select list; these lists hold one selected item (ItemIndex), so nothing changes.</summary>
        public void SelectAll()
        {
        }

        /// <summary>The height of item Index: ItemHeight, or what OnMeasureItem gives in an owner-drawn list of variable heights.</summary>
        int ItemHeightOf(int Index)
        {
            int Result = ItemHeight;
            if (Style == TListBoxStyle.lbOwnerDrawVariable && OnMeasureItem != null)
                OnMeasureItem(this, Index, ref Result);
            return Result;
        }

        /// <summary>Where item Index lies in the list (the first item at the top: nothing scrolls here); an empty rectangle for no item.</summary>
        public TRect ItemRect(int Index)
        {
            if (Index < 0 || Index > Count)
                return new TRect(0, 0, 0, 0);
            int Top = 0;
            for (int I = 0; I < Index; I++)
                Top += ItemHeightOf(I);
            return new TRect(0, Top, ClientWidth, Top + (Index < Count ? ItemHeightOf(Index) : ItemHeight));
        }

        /// <summary>The item at Pos; below the last item -1 when Existing, else Count.</summary>
        public int ItemAtPos(TPoint Pos, bool Existing)
        {
            int Top = 0;
            for (int I = 0; I < Count; I++)
            {
                int Bottom = Top + ItemHeightOf(I);
                if (Pos.Y >= Top && Pos.Y < Bottom)
                    return I;
                Top = Bottom;
            }
            return Existing ? -1 : Count;
        }
    }
}
