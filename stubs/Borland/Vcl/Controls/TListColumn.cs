// Stand-in for Borland.Vcl's TListColumn (ComCtrls): a column of a report-style list view.
namespace Borland.Vcl
{
    public class TListColumn : TCollectionItem
    {
        public string Caption = "";
        public TWidth Width = (TWidth)50;
    }
}
