/*
 * Tree editing helpers for TreeViewModel: inserting rows, demoting, promoting and reordering
 * selected nodes, plus expanding and renumbering. Each operation takes a fresh tree snapshot from
 * the data service's NewTreeNode and moves nodes inside it. It then writes the resulting PID and
 * ODR values back through the view model's Create or Update. Moves run in one undo transaction on
 * the project's action manager and afterwards reselect the affected rows by ID.
 */
using System;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Grid;
using System.Linq;
using Newtonsoft.Json;
using AlriVik.Infrastucture;
using AlriVik.Infrastucture.Interface;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using AlriVik.Infrastucture.Utility;

// ReSharper disable once CheckNamespace
namespace ZALRIZA.AppBase.FrameCore
{
    /// <summary>
    /// TreeViewModel 类扩展
    /// </summary>
    public static class TreeViewModelExtensions
    {
        public static void ExpandAll<T>(this TreeViewModel<T> vm, Func<bool> func)
           where T : IModel, IIdPid, new()
        {
            // Expands the focused node's whole subtree only when func returns true; with no
            // focused node nothing happens.
            if (func())
                vm.ViewTree.FocusedNode?.ExpandAll();
        }

        public static void InserChild<T>(this TreeViewModel<T> vm, T data, T parent)
            where T : class, IModel, IIdPid, new()
        {
            var tree = vm.DataService.NewTreeNode;
            // The parent node is looked up by the given parent's ID and, if that yields null, by
            // the focused row's ID.
            var pt = tree.TreeMap[parent?.ID] ?? tree.TreeMap[vm.FocusedRow?.ID];
            tree.AddChild(pt, data);
            // The tree is changed before Create, so any values the tree writes onto data are in
            // place when it is saved.
            vm.Create(data);
            // The row is found again by ID in the re-read DataSource and made both selected and
            // focused.
            vm.GridControl.SelectedItem = vm.FocusedRow = vm.DataSource.FirstOrDefault(p => p.ID == data.ID);
            vm.ExpandAll(() => !string.IsNullOrEmpty(data.PID));
        }

        public static void InsertAfter<T>(this TreeViewModel<T> vm, T data, T parent)
           where T : class, IModel, IIdPid, new()
        {
            var tree = vm.DataService.NewTreeNode;
            var pt = tree.TreeMap[parent?.ID];
            // The new row becomes the next sibling of the given node: a node at index 2 puts it at
            // 3. With no node found, it goes to index 0 under a null parent.
            tree.InsertChild(pt?.Parent, data, pt != null ? pt.IndexOf + 1 : 0);
            vm.Create(data);
            vm.GridControl.SelectedItem = vm.FocusedRow = vm.DataSource.FirstOrDefault(p => p.ID == data.ID);
            vm.ExpandAll(() => !string.IsNullOrEmpty(data.PID));
        }

        public static void LiveDown<T>(this TreeViewModel<T> vm) where T : IModel, IIdPid, new()
        {
            var iids = vm.SelectedItems.Cast<IIdPid>().Select(m => m.ID).ToArray();
            var tree = vm.DataService.NewTreeNode;

            // The selection is reduced with TopNode_In_GivenSet and mapped to nodes in the
            // snapshot. A single node that cannot move cancels the whole operation.
            var qy = vm.SelectedItems.Cast<T>().ToList().TopNode_In_GivenSet()
                .Select(m => tree.TreeMap[m.ID]);
            if (qy.Any(m => !m.CanLeveDown)) return;

            qy = qy.Where(m => m.CanLeveDown).ToList();

            // The node just before the first selected one becomes the new parent.
            var Previou = qy.FirstOrDefault()?.Previou;
            if (Previou == null) return;


            using (ZALRIZA.Undo.Transaction.Create(vm.dbProject.Am, false))
            {

                // The trailing ToList forces the lazy Select to run; without it no node would
                // move. Children.Count is read for each item, so each moved node goes after those
                // moved before it.
                qy.Select(m =>
                {
                    return _ModifyIndexLive(vm, tree, Previou, m, Previou.Children.Count);
                }).Select(m => m).ToList();

                vm.SelectedItems.Clear();
                // IDs captured before the moves are used for reselection because DataSource is
                // re-read after the updates.
                vm.SelectedItems = vm.DataSource.ToList().Where(p => iids.Contains(p.ID)).ToList();
            }
        }

        public static void LiveUp<T>(this TreeViewModel<T> vm) where T : IModel, IIdPid, new()
        {
            var iids = vm.SelectedItems.Cast<IIdPid>().Select(m => m.ID).ToArray();
            var tree = vm.DataService.NewTreeNode;

            var qy = vm.SelectedItems.Cast<T>().ToList().TopNode_In_GivenSet()
                .Select(m => tree.TreeMap[m.ID]);
            if (qy.Count() == 0 || qy.Any(m => !m.CanLeveUp)) return;

            qy = qy.Where(m => m.CanLeveUp).ToList();

            // Nodes move to their grandparent, right after their old parent. With the old parent
            // at index 1, the pre-increment places them at 2, 3 and so on.
            var parent = qy.First().Parent.Parent;
            var i = qy.First().Parent.IndexOf;
            if (parent == null) return;

            using (ZALRIZA.Undo.Transaction.Create(vm.dbProject.Am, false))
            {

                qy.Select(m =>
                {
                    return _ModifyIndexLive(vm, tree, parent, m, ++i);
                }).Select(m => m).ToList();

                vm.SelectedItems.Clear();
                vm.SelectedItems = vm.DataSource.ToList().Where(p => iids.Contains(p.ID)).ToList();
            }
        }

        public static void OrderDown<T>(this TreeViewModel<T> vm) where T : IModel, IIdPid, new()
        {
            var iids = vm.SelectedItems.Cast<IIdPid>().Select(m => m.ID).ToArray();
            var tree = vm.DataService.NewTreeNode;

            var qy = vm.SelectedItems.Cast<T>().ToList().TopNode_In_GivenSet()
                .Select(m => tree.TreeMap[m.ID]);
            if (qy.Count() == 0 || qy.Any(m => !m.CanOdrDown)) return;

            // The list is reversed so the last selected node moves first. Each node takes the
            // index of the sibling that followed the last selected node, read anew for each item.
            qy = qy.Where(m => m.CanOdrDown).Reverse().ToList();

            var nex = qy.First().NextOne;
            if (nex == null) return;

            using (ZALRIZA.Undo.Transaction.Create(vm.dbProject.Am, false))
            {
                qy.Select(m =>
                {
                    return _ModifyIndexLive(vm, tree, m.Parent, m, nex.IndexOf);
                }).Select(m => m).ToList();

                vm.SelectedItems.Clear();
                vm.SelectedItems = vm.DataSource.ToList().Where(p => iids.Contains(p.ID)).ToList();
            }
        }

        public static void OrderUp<T>(this TreeViewModel<T> vm) where T : IModel, IIdPid, new()
        {
            var iids = vm.SelectedItems.Cast<IIdPid>().Select(m => m.ID).ToArray();
            var tree = vm.DataService.NewTreeNode;

            var qy = vm.SelectedItems.Cast<T>().ToList().TopNode_In_GivenSet()
                .Select(m => tree.TreeMap[m.ID]);
            if (qy.Count() == 0 || qy.Any(m => !m.CanOdrUp)) return;

            qy = qy.Where(m => m.CanOdrUp).ToList();

            // Each selected node takes the index of the sibling just before the first one, read
            // anew for each item.
            var pre = qy.First().Previou;
            if (pre == null) return;

            using (ZALRIZA.Undo.Transaction.Create(vm.dbProject.Am, false))
            {
                qy.Select(m =>
                {
                    return _ModifyIndexLive(vm, tree, m.Parent, m, pre.IndexOf);
                }).Select(m => m).ToList();

                vm.SelectedItems.Clear();
                vm.SelectedItems = vm.DataSource.ToList().Where(p => iids.Contains(p.ID)).ToList();
            }
        }

        private static T _ModifyIndexLive<T>(TreeViewModel<T> vm, TreeNodeIIdPid<IIdPid> tree, TreeNode<IIdPid> parent, TreeNode<IIdPid> current, int insertAt) where T : IModel, IIdPid, new()
        {
            // The original item is focused before the clone, carrying the new PID, ODR and
            // ODRInChilds from the moved node, is sent to Update. The original value is returned.
            vm.EvFocused.SetValue((T)current.Value);
            var n = ((T)current.Value).Clone();
            var vl = tree.MoveTo(current, parent, insertAt);
            n.PID = vl.Value.PID;
            n.ODR = vl.Value.ODR;
            n.ODRInChilds = vl.Value.ODRInChilds;
            vm.Update(n);
            return (T)current.Value;
        }

        public static void SortODR<T>(this GridViewModel<T> vm) where T : IModel, new()
        {
            // Only tree views are renumbered: every node's content gets its grid row handle as
            // ODR, assigned directly on the objects.
            if (vm.GridControl.View is AlriVik.Frame.Controls.TreeViewEx ttex)
            {
                for (var i = 0; i < vm.GridControl.VisibleRowCount; i++)
                {
                    var tenumerator = new TreeListNodeIterator(ttex.Nodes);
                    while (tenumerator.MoveNext())
                    {
                        var node = tenumerator.Current;
                        ((node.Content as IIdPid)).ODR = node.RowHandle;
                    }
                }
            }
        }
    }
}
