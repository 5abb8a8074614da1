/*
 * Customizes the dialogs' tree list view so it can scroll horizontally to the focused node's
 * indent, clear its data source and use a view behavior that ignores column-visibility requests.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;

namespace DevExpress.Xpf.Dialogs {
    class DialogTreeListView : TreeListView {
        public void MakeFocusedNodeVisible() {
            if (FocusedNode == null)
                return;
            // The offset is depth times row indent, e.g. level 3 with an indent of 20 scrolls to
            // 60.
            GridControlHelper.SetHorizontalOffsetForce(this, FocusedNode.Level * RowIndent);
        }
        public void ClearDataProviderSource() {
            this.DataProviderBase.DataSource = null;
        }
        protected override Grid.Native.DataViewBehavior CreateViewBehavior() {
            return new DialogViewBehavior(this);
        }

    }
    public class DialogViewBehavior : TreeListViewBehavior {
        public DialogViewBehavior(TreeListView view) : base(view) { }

        /// <summary>
        /// The empty override means requests to bring a column into view are ignored.
        /// </summary>
        public override void MakeColumnVisible(BaseColumn column) {
        }
    }
}
