using System;
using System.Linq;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using Prism.Commands;
using ZALRIZA.Undo;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// 树形的增删改：行是 ItemNode，插入、上移、下移会改写节点的 PID 与顺序
    /// </summary>
    public class TreeCRUD : CRUDBase
    {
        /// <summary>新节点：数据类型的新实例</summary>
        protected virtual ItemNode NewRow() => (ItemNode)DataView.CreateItem(Activator.CreateInstance(DataView.DataType));

        protected sealed override RollbackItem NewItem() => NewRow();

        /// <summary>树的根</summary>
        protected ItemNode Root => (DataView as IRoot)?.Root;

        /// <summary>焦点节点</summary>
        protected ItemNode FocusedItemNode => Frame.FocusedRow as ItemNode;

        /// <summary>
        /// Inserts a new node right after the focused node among its siblings (first under the root when nothing is focused).
        /// </summary>
        public virtual void CreateNode()
        {
            var focused = Frame.FocusedRow as ItemNode;
            var parent = focused?.Parent ?? Root;
            var node = NewRow();
            parent.InsertChild(node, focused == null ? 0 : focused.IndexOf + 1);
            _Create(node);
            Frame.DataSource.Refresh();
            Frame.SetFocused(node);
        }

        /// <summary>
        /// Besides CRUDBase's commands, gives a tree bar (a TreeToolBar) 插下级 (a last child of the focused node), 上移 and
        /// 下移, 升级 and 降级 (of the focused node) and the levels of 折叠; a bar's own ComponentInit, which runs after, may
        /// set its own.
        /// </summary>
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            if (!(DataBar is TreeToolBar bar))
                return;
            bar.CreateChildCommand = new DelegateCommand(() => CreateChild(FocusedItemNode));
            bar.OrderUp = new DelegateCommand(() => _OrderUp(Frame));
            bar.OrderDown = new DelegateCommand(() => _OrderDown(Frame));
            bar.LiveUPCommand = new DelegateCommand(LiveUp);
            bar.LiveDownCommand = new DelegateCommand(LiveDown);
            // 第N级 collapses the tree, then opens the levels above N; 展开所有 opens every node.
            DelegateCommand Expand(int level) => new DelegateCommand(() =>
            {
                var tree = Frame.GridControl.View as TreeViewEx;
                tree.CollapseAllNodes();
                if (level >= 0)
                    tree.ExpandToLevel(level);
            });
            bar.Expand1 = Expand(-1);
            bar.Expand2 = Expand(0);
            bar.Expand3 = Expand(1);
            bar.Expand4 = Expand(2);
            bar.ExpandAll = new DelegateCommand(() => (Frame.GridControl.View as TreeViewEx).ExpandAllNodes());
        }

        /// <summary>工具条的新建：在焦点节点之后插入同级节点</summary>
        protected override void CreateFromBar() => CreateNode();

        /// <summary>
        /// Appends a node (the given one or a new one) as the last child of the parent (the root when null).
        /// </summary>
        public virtual void CreateChild(ItemNode parent, ItemNode value = null)
        {
            var node = value ?? NewRow();
            parent = parent ?? Root;
            parent.InsertChild(node, parent.Children.Count);
            _Create(node);
            Frame.DataSource.Refresh();
            Frame.SetFocused(node);
        }

        /// <summary>将焦点节点上移一位</summary>
        protected void _OrderUp(FrameViewCore frame)
        {
            var node = frame.FocusedRow as ItemNode;
            if (node == null || !node.CanOdrUp)
                return;
            _Move(frame, node, node.IndexOf - 1);
        }

        /// <summary>将焦点节点下移一位</summary>
        protected void _OrderDown(FrameViewCore frame)
        {
            var node = frame.FocusedRow as ItemNode;
            if (node == null || !node.CanOdrDown)
                return;
            _Move(frame, node, node.IndexOf + 1);
        }

        /// <summary>
        /// Moves the node among its siblings and saves every node whose order values changed, as one undo step.
        /// </summary>
        private void _Move(FrameViewCore frame, ItemNode node, int index) => _Move(frame, node, node.Parent, index);

        /// <summary>降级：焦点节点成为其前一个同级节点的最后一个子节点（一个撤销步骤）</summary>
        public void LiveDown()
        {
            var node = Frame.FocusedRow as ItemNode;
            var previous = node?.Previou;
            if (previous == null || previous == node)
                return;
            _Move(Frame, node, previous, previous.Children.Count);
        }

        /// <summary>升级：焦点节点移到上级之后，与上级同级（一个撤销步骤）</summary>
        public void LiveUp()
        {
            var node = Frame.FocusedRow as ItemNode;
            if (node == null || !node.CanLeveUp)
                return;
            _Move(Frame, node, node.Parent.Parent, node.Parent.IndexOf + 1);
        }

        private void _Move(FrameViewCore frame, ItemNode node, ItemNode parent, int index)
        {
            var nodes = node.Root.FlattenNode().ToList();
            nodes.ForEach(m => m.BeginEdit());
            node.MoveTo(parent, index);
            nodes.ForEach(m => m.EndEdit());
            using (Transaction.Create(frame.DataView.Am, false))
            {
                foreach (var changed in nodes.Where(m => m.Backup.Count > 0))
                    frame.DataView.UpdateAction(changed);
            }
            frame.DataSource.Refresh();
            frame.SetFocused(node);
        }
    }
}
