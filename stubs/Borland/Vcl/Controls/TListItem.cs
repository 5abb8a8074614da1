// Stand-in for Borland.Vcl's TListItem (ComCtrls): a row of a list view (caption, sub-item texts, state image, data, selection).
namespace Borland.Vcl
{
    public class TListItem
    {
        internal TListItems FOwner;
        readonly TStringList FSubItems = new TStringList();

        public string Caption = "";
        public int StateIndex = -1;
        public object Data;

        public TStrings SubItems { get { return FSubItems; } }

        public int Index { get { return FOwner == null ? -1 : FOwner.FItems.IndexOf(this); } }

        public TCustomListView ListView { get { return FOwner == null ? null : FOwner.FOwner; } }

        /// <summary>Selecting a row of a single-selection list view makes it the one selected row.</summary>
        public bool Selected
        {
            get { return ListView != null && ListView.FSelected == this; }
            set
            {
                if (ListView == null)
                    return;
                if (value)
                    ListView.FSelected = this;
                else if (ListView.FSelected == this)
                    ListView.FSelected = null;
            }
        }

        /// <summary>Scrolls the row into view; the stand-in list shows every row.</summary>
        public bool MakeVisible(bool PartialOK) { return true; }
    }
}
