/*
 * Shows a read-only tree of inventory details that hang under a chosen parent through their
 * Reference field, and lets a double-click jump to the matching row in the main tree.
 * ComponentInit has to run first: it builds the grid, sets up the ID-to-Reference tree and hooks
 * the double-click handler. LoadSource then fills the grid from the project data of the shared
 * FrameTreeInvDetail. When the parent has any referencing children, it is added as the root row.
 * The same FrameTreeInvDetail is the target when a double-click looks up and focuses the matching
 * row.
 */
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Common.Attribute;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using ZALRIZA.AppBase.Extensions;

namespace Module.JalleRix.Components.Inventory
{
    public class FindReferencePageViewModel : FrameTreeViewModel<InvDetail>
    {
        /// <summary>
        /// The main tree that supplies the project data for this page and receives focus when a row
        /// here is double-clicked.
        /// </summary>
        FrameTreeInvDetail _FrameTreeInvDetail;
        public FindReferencePageViewModel(DbDataCore dataView, FrameTreeInvDetail frameTreeInvDetail) : base(dataView)
        {
            this._FrameTreeInvDetail = frameTreeInvDetail;
        }

        InvDetail _parent;
        public override void ComponentInit(params object[] args)
        {
            // An existing grid is reused; otherwise one is built from InvDetail's field info and
            // the grid part of its template.
            this.GridControl = this.GridControl ?? CreateGridExtension.CreateGrid<GridControlBase>(Container, ModelField.GetFieldInfo(typeof(InvDetail)), ModelTemplate.GetTemplate(typeof(InvDetail))?.Grid);
            var tree = this.GridControl.View as TreeViewEx;
            tree.AutoExpandAllNodes = true;
            // A row whose Reference equals another row's ID is shown as that row's child, so the
            // rows from getSource nest under the parent placed first in the list.
            tree.KeyFieldName = "ID";
            tree.ParentFieldName = "Reference";
            tree.SearchPanelHighlightResults = true;
            // EntireBranch keeps the ancestors and descendants of a matching row visible while
            // filtering.
            tree.FilterMode = TreeListFilterMode.EntireBranch;
            tree.ExpandNodesOnFiltering = true;
            tree.AllowEditing = false;
            // The two icon rules on Name mark rows that have a FetchFeeID and rows that have a
            // Reference, the second one in yellow.
            this.GridControl.AddFormatIcon(nameof(InvDetail.Name), "定额", " Not IsNullOrEmpty([FetchFeeID])");
            this.GridControl.AddFormatIcon(nameof(InvDetail.Name), "套", " Not IsNullOrEmpty([Reference])", AlriVik.Resource.SolidColor.Yelow);
            this.GridControl.AddFormatConitionto(nameof(InvDetail.Price));
            // Every column is hidden first, then only the fields named in show are made visible
            // again. Names that match no column are ignored.
            this.GridControl.Columns.ToList().ForEach(m => m.Visible = false);
            string[] show = new string[] { "ItemNumber", "ItemCode", "Name", "Unit", "ChangeFormula", "Amount", "Price", "Total" };
            this.GridControl.Columns.Where(m => show.Contains(m.FieldName)).ToList().ForEach(m => m.Visible = true);
            this.Content = this.GridControl;
            this.GridControl.DataContext = this;
            this.SelectionMode = MultiSelectMode.Row;
            this.DataView.UnListening();//与movie不一样，这个页不会交互

            //双击时找到原来引用的位置，并定位到正确位置
            this.TreeViewEx.RowDoubleClick += (object s, RowDoubleClickEventArgs e) =>
            {
                // Item2 holds the detail that is compared by ID with the focused row here, and
                // Item1 is the node content used to find and focus the row in the main tree.
                var root = _FrameTreeInvDetail.SelectedItemTuble.FirstOrDefault(m => m.Item2.ID == this.FocusedValue.ID);
                if (root.Item2 != null)
                {
                    _FrameTreeInvDetail.TreeViewEx.ScrollIntoView(
                        _FrameTreeInvDetail.TreeViewEx.GetNodeByContent(root.Item1).RowHandle)
                        ;
                    _FrameTreeInvDetail.SetFocused(root.Item1);
                }
            };

        }

        public void LoadSource(InvDetail parent)
        {
            this._parent = parent;
            // A null parent loads an empty list, which clears the grid.
            var source = parent == null ? new List<InvDetail>() : getSource(parent).ToList();
            // Clearing the buffer first drops the rows loaded for the previous parent before the
            // new source goes in.
            this.DataView.DataBuffer.Clear();
            this.Load(source);
            this.TreeViewEx.ExpandAllNodes();
        }
        System.Collections.Generic.IEnumerable<InvDetail> getSource(InvDetail parent)
        {
            // The parent is put first only when it has referencing children. For example, 3
            // children give 4 rows with the parent at the top, and no children give an empty grid
            // rather than a lone parent row.
            var source = _FrameTreeInvDetail.dbProject.TreeChilds_Reference(parent);
            if (source.Count() != 0)
            {
                source = new List<InvDetail> { parent }.Concat(source);
            }
            return source;
        }

        public override void Refresh()
        {
            base.Refresh();
        }
    }
}
