/*
 * Drives a report-template tree with check boxes, where the checked nodes (or the focused node
 * when none are checked) form the working selection for the edit, move, copy, paste and export
 * commands. Copy and Past exchange rows only through MMF: Copy pushes the selected subtrees, and
 * Past pulls them, gives every row a new ID and parent link, and hands them to the CRUD component.
 * A move instead keeps the existing rows and rewrites their Template_ID. ReportToProject maps rows
 * from one tree's type to the other's and pastes them into the second tree under its selected
 * template.
 */
using AutoMapper;
using DevExpress.Data.TreeList;
using DevExpress.Mvvm.POCO;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Module.ReportXlsx.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Unity;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture;

namespace Module.ReportXlsx.Components.ReportTree
{
    /// <summary>
    /// 系统模板和工程模板基类  实现共同功能
    /// </summary>
    public class FrameReportAModelBase<T> : FrameTreeViewModel<T> where T : ReportAModel
    {
        public FrameReportAModelBase(DbDataCore dataView) : base(dataView)
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="args"></param>
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            IndicatorMessage = $"             无数据\r请选择系统报表并添加至工程";
            GridControl.View.FontSize = 12.5;
            // Row selection is turned off because selection comes from the node check boxes, which
            // the SelectedItems getter reads.
            GridControl.SelectionMode = MultiSelectMode.None;
            TreeViewEx.ShowCheckboxes = true;
            TreeViewEx.AllowRecursiveNodeChecking = true;
            TreeViewEx.AllowEditing = false;
            TreeViewEx.IndicatorWidth = 0;
            FrameViewCoreExpress.UseMouseRightMenu(this);
            TreeViewEx.ShowNodeImages = true;
            TreeViewEx.NodeImageSelector = new ImageSelector(TreeViewEx.Foreground);
            // Each focus change sends the focused row's Remark to the shell message area; with no
            // focused value the ?. passes null.
            GridControl.CurrentItemChanged += (ss, ee) =>
            {
                BaseShellIUnity.NotifyFrameMsg(FocusedValue?.Remark);
            };
            TreeViewEx.CellMouseEnterEvent += (s, e) =>
            {
                // The hovered cell element is hit-tested to find its row handle and then its tree
                // node; cells with no node leave the tooltip as it was.
                var src = ((e as MouseEventArgs).Source) as FrameworkElement;
                var hit1 = GridControl.IView.CalcHitInfo(src);
                var node1 = (TreeViewEx.GetNodeByRowHandle(hit1.RowHandle) as TreeListNodeBase)?.Content as ItemNode;
                if (node1 == null)
                {
                    return;
                }

                if (node1.ItemValue<T>().Remark != null)
                {
                    src.ToolTip = node1.ItemValue<T>().Remark;
                }
                else
                {
                    // The tooltip is cleared so that a row without a Remark does not keep an
                    // earlier text.
                    src.ToolTip = null;
                }
            };

            ///按照ODR 排序
            DataSource.SetItemSort<ReportAModel>(m => m.ODR);
            //模板ID
            DataSource.SetItemFilter<IReportTemplate>(m => m.Template_ID == _bar.SelectTemplate);
        }

        /// <summary>
        /// Also read by the template filter set in ComponentInit each time that lambda runs; it is
        /// null when ToolBar is not a ToolBarReportAModelBase&lt;T&gt;.
        /// </summary>
        public ToolBarReportAModelBase<T> _bar => ToolBar as ToolBarReportAModelBase<T>;
        public TreeDataCore<T> _DataView => DataView as TreeDataCore<T>;

        /// <summary>
        /// 当前选择项
        /// </summary>
        public override IList SelectedItems
        {
            get
            {
                List<object> res = new List<object>();
                // visibleOnly: false makes checked nodes inside collapsed branches count as well.
                TreeViewEx.IteratorNodes((item) =>
                {
                    // A null IsChecked, the indeterminate state of a partly checked parent, is
                    // skipped, so only fully checked nodes are returned.
                    if (item.Current.IsChecked.HasValue)
                    {
                        if (item.Current.IsChecked.Value)
                        {
                            res.Add(item.Current.Content);
                        }
                    }
                }, visibleOnly: false);
                // When nothing is checked, the focused node stands in; with no focused node either
                // the list stays empty, so the Count == 0 checks elsewhere return early.
                if (res.Count == 0 && FocusedNode != null)
                {
                    res.Add(FocusedNode);
                }

                return res;
            }
            set
            {
                // Only a single item moves the focus; a list of any other size is ignored.
                if (value.Count == 1)
                {
                    SetSelectedFocusedRow(value[0]);
                }
            }
        }

        /// <summary>
        /// 编辑选择项
        /// </summary>
        public void ShowPropertiesDialog()
        {
            string resKeyBody = ResData.ResourceTemplate("reportBody.edit.xaml");
            EditIitem ctx = new EditIitem();
            ctx.SetValue(FocusedNode);
            // BeginEdit is paired with EndEdit on save and with CancelEdit on close.
            FocusedNode.BeginEdit();
            // Closing without saving cancels the pending edit and refreshes, which drops any
            // changes made in the dialog.
            ctx.CreateCmd("关闭", res => { res.Close(); FocusedNode.CancelEdit(); DataSource.Refresh(); });
            ctx.CreateCmd("保存", res =>
                {
                    res.Close();
                    // The row is written through CRUD before EndEdit commits the node's edit.
                    CRUD.Update(FocusedRow);
                    FocusedNode.EndEdit();
                    DataSource.Refresh();
                });
            EditPanel.ToEditPanel<T>(Container, ctx, "ItemValue", resKeyBody, FocusedValue.Name)
                .ToForm()
                .ShowDialog()
                ;
        }

        #region 报表组

        /// <summary>
        /// 报表移动到报表组
        /// </summary>
        /// <param name="bi"></param>
        /// <param name="move"></param>
        /// <param name="groupID"></param>
        public void _MoveToGroup(BarButtonItem bi, bool move, string groupID)
        {
            // Both move and copy return here when no row has focus, even if nodes are checked.
            if (FocusedRow == null)
            {
                return;
            }

            object tag = bi.Tag;
            // When move is false, the selection is copied and pasted with Past, which creates new
            // rows with fresh IDs under groupID rather than retagging the existing ones.
            if (move)
            {
                if (SelectedItems.Count == 0)
                {
                    return;
                }
                var selList = SelectedItems.Cast<ItemNode>();
                // Only nodes at the shallowest selected level are used as roots, because Traverse
                // covers their descendants. Example: checked nodes at levels 1, 2 and 3 give
                // TopNode 1, so only the level-1 nodes are walked.
                int TopNode = selList.Select(m => m.NodeLevel).Min();
                var childs = selList.Where(m => m.NodeLevel == TopNode).ToList();

                var moved = new List<RollbackItem>();
                Action<ItemNode> act = (m) =>
                {
                    m.BeginEdit();
                    (m.Value as IReportTemplate).Template_ID = groupID;
                    moved.Add(m);
                };

                // A move only retags Template_ID across each subtree; IDs and parent links stay
                // unchanged. The retagged nodes are written through CRUD once the traversal is done.
                childs.ForEach(it => it.Traverse(act));
                CRUD.Updates(moved);
                moved.ForEach(m => m.EndEdit());
                DataSource.Refresh();
                return;
            }
            ///先复制
            Copy();
            ///然后粘贴
            this.Past<T>(groupID);
        }


        /// <summary>
        /// 导出到工程
        /// </summary>
        /// <param name="f"></param>
        /// <param name="p"></param>
        public void ReportToProject(FrameReportAModelBase<FReportBody> f, FrameReportAModelBase<ReportBody> p)
        {
            if (f.SelectedItems.Count == 0)
            {
                return;
            }
            var selList = f.SelectedItems.Cast<ItemNode>();
            int TopNode = selList.Select(m => m.NodeLevel).Min();
            // Each top-level node is flattened together with its subtree, so the mapped list holds
            // whole branches.
            var childs = selList.Where(m => m.NodeLevel == TopNode).SelectMany(m => m.FlattenValue<object>());
            // The IMapper from the container turns the source tree's rows into ReportBody rows
            // before they are pushed, so p.Past<ReportBody> can pull them as its own type.
            MMF.Push( Container.Resolve<IMapper>().Map<IEnumerable<ReportBody>>(childs));

            p.Past<ReportBody>(p._bar.SelectTemplate);
            p.DataSource.Refresh();
        }

        #endregion

        /// <summary>
        /// 报表组
        /// </summary>
        /// <param name="Container"></param>
        public static void TemplateGroupDialog<T0>(IUnityContainer Container) where T0 : AModel, new()
        {

            // FReportTemplate groups are read from the DbFactorSetting database; every other type
            // uses the open project's database.
            DbBase db = null;
            if (typeof(T0) == typeof(FReportTemplate))
            {
                db = DbFactorSetting.Instance;
            }
            else
            {
                db = ProjectBase.Instance.DbProject;
            }
            // The view is disposed when the using block ends after ShowDialog returns.
            using (var view = new FrameGridViewModel<T0>(
                    new GridDataCore<T0>("报表组", db, useCacheItems: true))
                 .UseComponent(new ReportGroupToolBar<T0>(Container), new RepTemplateGroupCRUD<T0>(), Container))
            {
                view.DataSource.SetItemSort<IODR>(m => m.ODR);
                view.DataSource.Refresh();
                var panel = new EditPanel(view.Content);
                panel.CreateRCmd("关闭", dia =>
                   {
                       dia.Close();
                   });
                panel.ToForm()
                   .ShowDialog();
            }

        }


        /// <summary>
        /// 复制
        /// </summary>
        public void Copy()
        {
            // The system clipboard is cleared even when nothing is selected and the method returns
            // early.
            System.Windows.Clipboard.Clear();
            if (SelectedItems.Count == 0)
            {
                return;
            }
            var selList = SelectedItems.Cast<ItemNode>();
            int TopNode = selList.Select(m => m.NodeLevel).Min();
            var childs = selList.Where(m => m.NodeLevel == TopNode).SelectMany(m => m.FlattenValue<object>());
            // The flattened values go through dbCache.ItemsWidthChildren before being pushed to
            // MMF, where Past reads them with PullEnumerable.
            MMF.Push(DataView.dbCache.ItemsWidthChildren(childs));
        }


        /// <summary>
        /// 粘贴
        /// </summary>
        public void Past<T0>(string rg) where T0 : ReportAModel
        {
            var list = MMF.PullEnumerable<T0>().ToList();
            if (list.Count == 0)
            {
                return;
            }

            // The parent defaults to the tree root. A focused report takes the last non-report
            // entry of its Parents, and a focused group is used directly.
            var _data = DataView as IRoot;
            var pnode = _data.Root;
            if (FocusedRow != null)
            {
                if (FocusedValue.IsReport)
                {
                    pnode = FocusedNode.Parents.LastOrDefault(m => !m.ItemValue<T0>().IsReport);
                }
                else
                {
                    pnode = FocusedNode;
                }

            }

            // No parent is found when a focused report has no non-report entry in Parents; the
            // paste is then dropped.
            if (pnode == null)
            {
                return;
            }
            // The parent's current child count is passed to Creates with the new items. Example: a
            // parent with 3 children gives lastOdr 3.
            var lastOdr = pnode.Children.Count();
            // The pulled rows are rebuilt into a tree by their ID and PID, ordered by ODR, so
            // their old links can be rewritten.
            var tree = TreeNodeFoactor.NewTree<IIdPid>(null, list, m => m.ODR);
            tree.Children.ForEach(top =>
            {
                ///1 将节点构造成完整的树 并更改ID
                top.Value.ID = GenerateCode.GuidMumber;
                // Top-level nodes are hung under the paste target and given the new group before
                // their descendants are processed.
                top.Value.PID = pnode.ID;
                (top.Value as IReportTemplate).Template_ID = rg;
                top.TraverseForChild(node1 =>
                {
                    T0 model = (T0)node1.Value;
                    model.ID = GenerateCode.GuidMumber;
                    // A child's PID is read from its parent's current ID, so the parent must
                    // already carry its new ID for the link to stay intact.
                    model.PID = node1.Parent.Value.ID;
                    (model as IReportTemplate).Template_ID = rg;
                    model.Name = model.Name;
                });
            });
            // The whole rebuilt tree is flattened into view items and created in one Creates call.
            var ls = tree.FlattenValue().Select(m => DataView.CreateItem(m));
            (CRUD as ReportAModelCRUD<T0>).Creates(ls, lastOdr);
        }


    }
}
