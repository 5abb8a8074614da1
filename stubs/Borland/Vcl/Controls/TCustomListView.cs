// Stand-in for Borland.Vcl's TCustomListView (ComCtrls): a list of rows (TListItems) under columns, with one selected row, sorting and column clicks; nothing is drawn.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomListView : TCustomListControl
    {
        internal TListItem FSelected;
        internal TListItem FItemFocused;
        readonly TListItems FListItems;
        readonly TListColumns FColumns = new TListColumns();

        public TImageList StateImages;
        public TLVColumnClickEvent OnColumnClick;
        public TNotifyEvent OnResize;
        /// <summary>A virtual list (OwnerData): the rows are only counted, OnData fills a row each time it is read.</summary>
        public bool OwnerData;
        public TLVOwnerDataEvent OnData;
        public TLVSelectItemEvent OnSelectItem;
        TCanvas FCanvas;

        public TCustomListView(Component AOwner) : base(AOwner)
        {
            FListItems = new TListItems(this);
            FColumns.FOwner = this;
        }

        /// <summary>The canvas text is measured on (the control's font).</summary>
        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null)
                    FCanvas = new TCanvas();
                return FCanvas;
            }
        }

        public new TListItems Items { get { return FListItems; } }

        public TListColumns Columns { get { return FColumns; } }

        public TListColumn get_Column(int Index) { return FColumns.get_Items(Index); }

        public TListItem Selected { get { return FSelected; } set { FSelected = value; } }

        public TListItem ItemFocused { get { return FItemFocused; } set { FItemFocused = value; } }

        /// <summary>The index of the selected row, -1 for none; setting it selects that row.</summary>
        public override int ItemIndex
        {
            get { return FSelected == null ? -1 : FSelected.Index; }
            set { FSelected = value < 0 || value >= FListItems.Count ? null : FListItems[value]; }
        }

        /// <summary>Selects the row at Index as a click on it does, raising OnSelectItem.</summary>
        public void SelectItem(int Index)
        {
            FSelected = FListItems[Index];
            if (OnSelectItem != null)
                OnSelectItem(this, FSelected, true);
        }

        /// <summary>Orders the rows by SortProc (a stable sort), which gets Data with each pair.</summary>
        public bool CustomSort(TLVCompareProc SortProc, object Data)
        {
            System.Collections.Generic.List<TListItem> Sorted = new System.Collections.Generic.List<TListItem>(FListItems.FItems);
            System.Collections.Generic.List<TListItem> Order = new System.Collections.Generic.List<TListItem>(Sorted);
            Sorted.Sort((A, B) =>
            {
                int R = SortProc(A, B, Data);
                return R != 0 ? R : Order.IndexOf(A).CompareTo(Order.IndexOf(B));
            });
            FListItems.FItems.Clear();
            FListItems.FItems.AddRange(Sorted);
            return true;
        }

        /// <summary>A click on the column header at Index (its shown position).</summary>
        public void ColumnClick(int Index)
        {
            if (OnColumnClick != null)
                OnColumnClick(this, FColumns.get_Items(Index));
        }

        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            bool Resized = AWidth != Width || AHeight != Height;
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            if (Resized && OnResize != null)
                OnResize(this);
        }
    }
}
