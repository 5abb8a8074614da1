/*
 * Shows the custom foundation catalogue as a tree grid in one of two modes. The editing mode uses
 * the base refresh. The read-only mode merges folder nodes with the foundation records filed under
 * them. FrameFCFoundationTree owns a shared static TreeDataCore and uses SourceTreeView as its
 * data source. SourceTreeView.Refresh rebuilds the rows according to the frame's VType.
 * Double-clicking a foundation row raises FoundChroseEventU with that record and its details, and
 * the toolbar classes keep create and paste disabled until a row is focused.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.Common.DB;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;

namespace Module.JalleRix.Components.FoundCustom
{
    public class FrameFCFoundationTree : FrameTreeViewModel<FCFoundationTree>
    {
        public enum ViewTpey
        {
            Curd,ReadView
        }
        /// <summary>
        /// Shared by every instance and read directly by SourceTreeView.Refresh_UnionView. The
        /// static constructor creates and loads it once, before any instance hands it to the base
        /// constructor.
        /// </summary>
        public static TreeDataCore<FCFoundationTree> TreeDataCore;
        static FrameFCFoundationTree()
        {
            TreeDataCore = new TreeDataCore<FCFoundationTree>("自编定额树", DbFoundCustom.Instance, false, true);
            TreeDataCore.LoadBuffer(null);

        }
        public ViewTpey VType { get; set; }
        /// <summary>
        /// ComponentInit and SourceTreeView.Refresh both branch on VType.
        /// </summary>
        public FrameFCFoundationTree(ViewTpey VType):base(TreeDataCore)
        {
            this.VType = VType;
        }

        /// <summary>
        /// Created on first access around the DataView buffer; later reads return the same
        /// SourceTreeView.
        /// </summary>
        public override SourceCollection<object>.SourceView DataSource => _DataSource ?? ( _DataSource = new SourceTreeView(this, DataView.DataBuffer));

        public DbFoundCustom dbProject => DataView.DbBase as DbFoundCustom;

        public event EventHandler<object> FoundChroseEventU;

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            TreeViewEx.IndicatorWidth = 0;
            // Siblings are ordered by ODR, ascending.
            DataSource.SetItemSort<FCFoundationTree>(m => m.ODR, "ODR", ListSortDirection.Ascending);

            // Rows whose ID lacks "UDE" toggle their whole subtree, collapsing it if expanded and
            // expanding it otherwise. Rows whose ID contains it are looked up in dbCache as an
            // FCFoundation and sent to FoundChroseEventU with every FCFoundationDetail whose
            // FCFoundationID matches.
            GridControl.RowDoubleClick += (s, e) =>
             {
                 // FocusedValue is read below, so the handler stops when no row is focused.
                 if (FocusedRow == null)
                 {
                     return;
                 }
                 if (!FocusedValue.ID.Contains("UDE"))
                 {
                     if (TreeViewEx.FocusedNode.IsExpanded)
                     {
                         TreeViewEx.FocusedNode.CollapseAll();

                     }
                     else
                     {
                         TreeViewEx.FocusedNode.ExpandAll();
                     }
                     return;
                 }

                 FoundChroseEventU?.Invoke(this, new  DFourSign<FCFoundation, IEnumerable<FCFoundationDetail>>(
                     dbCache.Item<FCFoundation>(FocusedValue.ID),
                     dbCache.Items<FCFoundationDetail>(m=>m.FCFoundationID== FocusedValue.ID)
                     ));
             };
            // In read-only mode foundations appear in the tree, so any change to the
            // FCFoundationData buffer rebuilds the rows. If that buffer is not an
            // INotifyCollectionChanged, no refresh is wired.
            if (VType == ViewTpey.ReadView)
            {
                var notifier = Module.JalleRix.Common.VmUnity.Instance.FCFoundationData.DataBuffer as INotifyCollectionChanged;
                if (notifier != null)
                {
                    notifier.CollectionChanged += (s, e) =>
                        {
                            DataSource.Refresh();
                        };
                }
            }
            if (VType == ViewTpey.ReadView)
            {
                // Read-only mode also hides the toolbar and blocks in-place editing.
                ToolBar.Bar.Visibility= Visibility.Collapsed;
                TreeViewEx.AllowEditing = false;
            }
        }
        /// <summary>
        /// Rebuilds the rows, then expands every node.
        /// </summary>
        public void LoadSourceFor()
        {
            DataSource.Refresh();
            GridControl.ExpandAllNodes();
        }
        /// <summary>
        /// Builds the read-only tree with ToolBarFTree and CRUDFoundationTree attached, casting the
        /// result of UseComponent back to the frame type.
        /// </summary>
        public static FrameFCFoundationTree NewFoundCustomTree(Unity.IUnityContainer Container)
        {
            return new FrameFCFoundationTree(ViewTpey.ReadView).UseComponent(new ToolBarFTree(Container), new CRUDFoundationTree(), Container) as FrameFCFoundationTree;
        }

    }
    /// <summary>
    /// In read-only mode this list is edited in place through Remove, Add and Move instead of being
    /// replaced.
    /// </summary>
    public class SourceTreeView : SourceTreeView<object>
    {
        private FrameFCFoundationTree Frame { get; set; }
        public SourceTreeView(FrameFCFoundationTree frame, IEnumerable<object> collection) : base(collection, frame)
        {
            Frame = frame;
        }
        
        public override void Refresh()
        {
            // While a deferred refresh is active, neither the rows nor the grid are refreshed.
            if (UseDeferRefresh) return;

            if (Frame.VType == FrameFCFoundationTree.ViewTpey.Curd)
            {
                base.Refresh();
            }
            else
            {
                Refresh_UnionView();
            }

            // Runs after either branch so the grid redraws from the updated list.
            Frame.GridControl.RefreshData();
        }
        public void Refresh_UnionView()
        {
            // Folder nodes come straight from the cache. Foundations are projected into
            // FCFoundationTree nodes whose PID is their FoundationTreeID, so both kinds fit in one
            // tree.
            var dbChild = FrameFCFoundationTree.TreeDataCore.dbCache.Items<FCFoundationTree>();

            // A Code of "UDE12" with Name "Wall" shows as "[12] Wall"; a null Code gives "[]
            // Wall".
            var dbFoundation = FrameFCFoundationTree.TreeDataCore.dbCache.Items<FCFoundation>().Select(m => new FCFoundationTree()
            {
                ID = m.ID,
                Name = $"[{m.Code?.Replace("UDE","")}] {m.Name}",
                PID = m.FoundationTreeID,
            });


            // Folders precede foundations in the concatenation, and Sorting then fixes the final
            // order of mfm_buffer, which is the target list.
            var dbSource = FrameFCFoundationTree.TreeDataCore.CreateItemNodes(dbChild).Concat(FrameFCFoundationTree.TreeDataCore.CreateItemNodes(dbFoundation)).ToList();

            var mfm_buffer = dbSource.Cast<object>().ToList();
            mfm_buffer = this.Sorting(mfm_buffer).ToList();

            var mfm_view = this.ToList();

            // Items are matched by equality. Those in the view but not the target are removed, and
            // those in the target but not the view are appended.
            var mfm_common1 = mfm_view.Where(f => !mfm_buffer.Contains(f));
            var mfm_common2 = mfm_buffer.Where(f => !mfm_view.Contains(f));
            mfm_common1.ToList().ForEach(m => Remove(m));


            mfm_common2.ToList().ForEach(Add);
            // The view is read again after Add so new items have positions, and only items whose
            // position differs from their target index are visited.
            mfm_view = this.ToList();
            foreach (var node in (from s in mfm_buffer
                                  join b in mfm_view on s equals b into tem
                                  select new { node = s, old_index = mfm_buffer.IndexOf(s), new_index = mfm_view.IndexOf(s) }).ToList().Where(m => m.new_index != m.old_index).ToList())
            {
                // Earlier moves shift positions, so the current index is looked up again and the
                // move is skipped once it already matches. For target [A,B,C] and view [B,C,A], A
                // moves from 2 to 0, giving [A,B,C]. B and C then already sit at 1 and 2.
                var index = IndexOf(node.node);
                if (index != node.old_index)
                {
                    Move(index, node.old_index);
                }
            }
        }
    }
    public class CRUDFoundationTree : TreeCRUD
    {
        FrameFCFoundationTree _Frame => Frame as FrameFCFoundationTree;
        public TreeDataCore<FeeItem> _DataView => Frame.DataView as TreeDataCore<FeeItem>;

        /// <summary>
        /// A new tree row starts with a placeholder name and is wrapped into an ItemNode by
        /// DataView.CreateItem.
        /// </summary>
        protected override ItemNode NewRow()
        {
            var nm = new FCFoundationTree
            {
                Name = "请输入名称"
            };
            return DataView.CreateItem(nm) as ItemNode;
        }
    }
    [ToolBarAttribute(Operations.TreeModify)]
    public class ToolBarFTree : TreeToolBar
    {
        public override string Name { get => "定额目录"; set => base.Name = value; }
        public ToolBarFTree(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }
        [ToolBar(Operations.None, ODR: 1000, DisplayName = "aaaaaa", Kind = (MahApps.Metro.IconPacks.PackIconMaterialKind)992, DisplayMode = DevExpress.Xpf.Bars.BarItemDisplayMode.ContentAndGlyph)]
        public Prism.Commands.DelegateCommand testCommand
        {
            get
            {
                return new Prism.Commands.DelegateCommand(() =>
                {
                    Frame.GridControl.RefreshData();
                });
            }
        }
    }
    [ToolBarAttribute(Operations.TreeModify | Operations.CreateFatherChildAll | Operations.Design | Operations.History)]
    public class ToolBarFoundCustomiFoundation : DataBar
    {
        /// <summary>
        /// The tree frame whose focused row gates the create and paste commands.
        /// </summary>
        FrameFCFoundationTree _FrameFCFoundationTree;
        FrameMaster _Frame => this.Frame as FrameMaster;
        public override string Name { get => "定额"; set => base.Name = value; }
        public ToolBarFoundCustomiFoundation(Unity.IUnityContainer Container,FrameFCFoundationTree ftree) : base(Container)
        {
            SearchTip = "请输入";
            _FrameFCFoundationTree = ftree;
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            UIPastCommand = new Prism.Commands.DelegateCommand(() =>
            {
                // Pastes under the focused value of the master frame's parent frame.
                CopyPastManager.Past_FCFoundation(Frame, this._Frame.ParentFrame.FocusedValue);
            }, () => _FrameFCFoundationTree.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);

            UICreateCommand = new Prism.Commands.DelegateCommand(() =>
             {
                 Frame.CRUD.Create(null);
             }, () => _FrameFCFoundationTree.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);
            // Both commands observe FocusedRowNotNull, so this relay raises that change whenever
            // the tree's focus moves and their CanExecute is re-evaluated.
            _FrameFCFoundationTree.Subscribe(() => _FrameFCFoundationTree.FocusedRow, (e) =>
            {
                RaisePropertyChanged("FocusedRowNotNull");
            });
        }

    }
    [ToolBarAttribute(Operations.CreatePast | Operations.EditSaveDelAllHistory | Operations.Design)]
    public class ToolBarFoundationDetail : DataBar
    {
        /// <summary>
        /// The detail side of the master-detail pair; its ParentFrame's focused row gates create
        /// and paste.
        /// </summary>
        MasterDetailFrame<FCFoundation,FCFoundationDetail>.DetailFrame _Frame => this.Frame as MasterDetailFrame<FCFoundation,FCFoundationDetail>.DetailFrame;
        public override string Name { get => "定额明细"; set => base.Name = value; }
        public ToolBarFoundationDetail(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";

        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            UICreateCommand = new Prism.Commands.DelegateCommand(() =>
            {
                Frame.CRUD.Create(null);
            }, () => _Frame.ParentFrame.FocusedRow!=null).ObservesProperty(() => FocusedRowNotNull);
            UIPastCommand = new Prism.Commands.DelegateCommand(() =>
                   {
                CopyPastManager.Past_FCFoundationDetail(Frame, this._Frame.ParentFrame.FocusedValue);
                   }, () => _Frame.ParentFrame.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);
            // Same FocusedRowNotNull relay as the foundation toolbar, here driven by the master
            // frame's focus.
            _Frame.ParentFrame.Subscribe(() => _Frame.ParentFrame.FocusedRow, (e) =>
            {
                RaisePropertyChanged("FocusedRowNotNull");
            });
        }

    }

}
