// Stand-in for Borland.Vcl's TListColumn (ComCtrls): a column of a report-style list view.
namespace Borland.Vcl
{
    public class TListColumn : TCollectionItem
    {
        public string Caption = "";
        public TWidth Width = 50;
        public TAlignment Alignment = TAlignment.taLeftJustify;

        public TListColumn() { }

        public TListColumn(TCollection Collection) : base(Collection) { }
    }
}
