/*
 * Pastes copied rows of many model types into an editing frame, and copies and pastes inventory
 * tree rows through MMF. For most types a CopyPastData<T> built from the frame holds the copies.
 * Its Past call gets a predicate that pairs an existing row with a copy, and when Past returns
 * true CreateAll adds the rows, under a parent for child types. The inventory methods pull copies
 * from MMF, give each pasted row and nested child a fresh GUID, and re-point foreign keys at the
 * new parents. They then create view items and hand them to the frame's CRUD. The private _pas
 * overloads split copies into rows to add and rows to update, and copypro moves plain column
 * values onto an existing row.
 */
using ZALRIZA.AppBase.Common.Cache;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using SQLiteNetExtensions.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Infrastucture;

namespace ZALRIZA.AppBase.DbCore
{
    public static class CopyPastManager
    {
        /// <summary>
        /// Projects each (RollbackItem, model) pair onto its RollbackItem and passes that list to
        /// action in one call, so a batch CRUD method can take the pair lists that the frame
        /// overload of _pas returns.
        /// </summary>
        private static void CUAction<T>(Action<List<RollbackItem>> action, List<(RollbackItem, T)> items)
        {
            action(items.Select(m => m.Item1).ToList());
        }

        public static void Past_RcjMaterial(FrameViewCore frame, bool useMsgBox = false, bool ove = false)
        {
            var move = new CopyPastData<RcjMaterial>(frame);
            // Top-level rows are matched on ID; useMsgBox and ove are forwarded unchanged, and
            // nothing is created unless Past returns true.
            if (move.Past((dbrow, copy) => dbrow.ID == copy.ID, useMsgBox, ove))
            {
                move.CreateAll();
            }
        }

        public static void Past_RcjManual(FrameViewCore frame, bool useMsgBox = false, bool ove = false)
        {
            var move = new CopyPastData<RcjManual>(frame);
            if (move.Past((dbrow, copy) => dbrow.ID == copy.ID, useMsgBox, ove))
            {
                move.CreateAll();
            }
        }

        public static void Past_RcjDayWork(FrameViewCore frame, bool useMsgBox = false, bool ove = false)
        {
            var move = new CopyPastData<RcjDayWork>(frame);
            if (move.Past((dbrow, copy) => dbrow.ID == copy.ID, useMsgBox, ove))
            {
                move.CreateAll();
            }
        }

        public static void Past_RcjMachine(FrameViewCore frame, bool useMsgBox = false, bool ove = false)
        {
            var move = new CopyPastData<RcjMachine>(frame);
            if (move.Past((dbrow, copy) => dbrow.ID == copy.ID, useMsgBox, ove))
            {
                move.CreateAll();
            }
        }

        public static void Past_RcjMachineDetail(FrameViewCore frame, RcjMachine parent)
        {
            // A null parent makes the paste a no-op, because both the predicate and CreateAll read
            // the parent.
            if (parent == default) { return; }
            var move = new CopyPastData<RcjMachineDetail>(frame);
            // A copy is matched to a row of the same machine with the same DetailCode; overwrite
            // mode is fixed to true and no message box is shown.
            if (move.Past((dbrow, copy) => dbrow.RCJ_Machine_ID == parent.ID && dbrow.DetailCode == copy.DetailCode, false, true))
            {
                move.CreateAll(parent);
            }
        }

        public static void Past_ProjAssort(FrameViewCore frame, bool useMsgBox = false, bool ove = false)
        {
            var move = new CopyPastData<ProjAssort>(frame);
            if (move.Past((dbrow, copy) => dbrow.ID == copy.ID, useMsgBox, ove))
            {
                move.CreateAll();
            }
        }

        public static void Past_ProjAssortDetail(FrameViewCore frame, ProjAssort parent)
        {
            if (parent == default) { return; }

            var move = new CopyPastData<ProjAssortDetail>(frame);

            if (move.Past((dbrow, copy) => dbrow.ASS_Assort_ID == parent.ID && dbrow.DetailCode == copy.DetailCode, false, true))
            {
                move.CreateAll(parent);
            }
        }

        public static void Past_DfsMachine(FrameViewCore frame, DfsStation parent)
        {
            if (parent == default) return;
            var move = new CopyPastData<DfsMachine>(frame);
            if (move.Past((dbrow, copy) => dbrow.DFS_Station_ID == parent.ID && dbrow.DetailCode == copy.DetailCode, false, true))
            {
                move.CreateAll(parent);
            }
        }

        public static void Past_DfsStation(FrameViewCore frame, MMMSA mMMSA, bool useMsgBox = false, bool ove = false)
        {
            var move = new CopyPastData<DfsStation>(frame);
            // If any copied station has a Type other than mMMSA, the whole paste stops before Past
            // runs, so nothing is written.
            if (move.Copys.Any(m => m.Type != mMMSA)) return;
            if (move.Past((dbrow, copy) => dbrow.ID == copy.ID, useMsgBox, ove))
            {
                move.CreateAll();
            }
        }

        public static void Past_SemiUnivalent(FrameViewCore frame, bool useMsgBox = false, bool ove = false)
        {
            var move = new CopyPastData<SemiUnivalent>(frame);
            if (move.Past((dbrow, copy) => dbrow.ID == copy.ID, useMsgBox, ove))
            {
                move.CreateAll();
            }
        }

        public static void Past_SemFound(FrameViewCore frame, SemiUnivalent parent, bool useMsgBox = false, bool ove = false)
        {
            if (parent == default) { return; }
            var move = new CopyPastData<SemFound>(frame);
            // Past is called with false and true here whatever useMsgBox and ove hold, and rows
            // are matched within the parent on FoundationCode.
            if (move.Past((dbrow, copy) => dbrow.SEM_Semi_ID == parent.ID && dbrow.FoundationCode == copy.FoundationCode, false, true))
            {
                move.CreateAll(parent);
            }
        }

        public static void Past_SemFoundItem(FrameViewCore frame, SemFound parent)
        {
            if (parent == default) { return; }
            if (parent == default) { return; }
            var move = new CopyPastData<SemFoundItem>(frame);
            if (move.Past((dbrow, copy) => dbrow.SEM_Semi_Found_ID == parent.ID && dbrow.DetailCode == copy.DetailCode, false, true))
            {
                move.CreateAll(parent);
            }
        }

        public static void Past_FCFoundation(FrameViewCore frame, FCFoundationTree tree)
        {
            if (tree == default) { return; }
            var move = new CopyPastData<FCFoundation>(frame);
            // codebuffer is passed by ref into TryNewID on each pass, and the value it holds
            // afterwards becomes that copy's Code.
            string codebuffer = default;

            foreach (var item in move.Copys)
            {
                frame.DataView.DbBase.TryNewID<FCFoundation>(ref codebuffer);
                // The copy gets its new GUID before its items are re-pointed, so the ForEach below
                // writes the new ID into FCFoundationID; each item also gets its own fresh GUID.
                item.ID = GenerateCode.GuidMumber;
                item.Code = codebuffer;
                item.FoundationTreeID = tree.ID;
                item.FCFoundationTree = tree;
                item.FCFoundationItems?.ForEach(f => { f.FCFoundationID = item.ID; f.ID = GenerateCode.GuidMumber; });
            }

            // Runs only after every ID, Code and tree link has been rewritten, so it sees the
            // final values.
            move.removeupdate();

            // Unlike the other pastes, this one skips Past and its matching entirely; every copy
            // is added as a new row in one Creates call.
            var list = move.Copys.Select(m => frame.DataView.CreateItem(m) as RollbackItem).ToList();

            frame.CRUD.Creates(list);
        }

        public static void Past_FCFoundationDetail(FrameViewCore frame, FCFoundation parent)
        {
            if (parent == default) { return; }
            var move = new CopyPastData<FCFoundationDetail>(frame);
            if (move.Past((dbrow, copy) => dbrow.FCFoundationID == parent.ID && dbrow.DetailCode == copy.DetailCode, false, true))
            {
                move.CreateAll(parent);
            }
        }

        #region CUSTOM图纸树C/P

        public static void Copy_InvDetail(FrameViewCore gvm)
        {
            // The clipboard is cleared before the empty-selection check, so a copy with nothing
            // selected still empties it.
            System.Windows.Clipboard.Clear();

            if (gvm.SelectedItems.Count == 0) return;

            var alldetail = gvm.SelectedItems.Cast<ItemNode>();

            // Only the shallowest selected level is kept: selecting nodes at levels 1 and 2 keeps
            // the level-1 nodes, and FlattenValue brings in their subtrees.
            int TopNode = alldetail.Min(m => m.NodeLevel);

            var n_detail = alldetail.Where(m => m.NodeLevel == TopNode).SelectMany(m => m.FlattenValue<InvDetail>());

            MMF.Push(gvm.DataView.dbCache.ItemsWidthChildren(n_detail), false);
        }

        public static void Past_InvFoundItem(FrameViewCore frame, InvFound parent)
        {
            if (parent == default) { return; }

            // Copies are taken from MMF as pushed by a copy method; an empty pull creates nothing.
            var copies = MMF.PullEnumerable<InvFoundItem>().ToList();
            copies.ForEach(item =>
            {
                item.ID = GenerateCode.GuidMumber;
                item.INV_Found_ID = parent.ID;
                // An existing item with the same DetailCode under this parent in the view is
                // removed before the copy is created, so the paste replaces it.
                if (DataBufferHelp.BufferToIItemViewModel<InvFoundItem>(frame.DataView, m => m.INV_Found_ID == parent.ID && m.DetailCode == item.DetailCode) is var citem && citem is not null)
                {
                    frame.CRUD.Remove(citem.Value.Item1 as RollbackItem);
                }
            });
            var items = copies.Select(m => frame.DataView.CreateItem(m) as RollbackItem).ToList();
            frame.CRUD.Creates(items);
        }

        public static void Past_InvFound(FrameViewCore frame, InvDetail parent)
        {
            if (parent == default) { return; }
            var copies = MMF.PullEnumerable<InvFound>().ToList();
            copies.ForEach(item =>
            {
                // The original ID is kept because the removal check below looks for the row the
                // copy came from.
                var old = item.ID;
                item.ID = GenerateCode.GuidMumber;
                item.INV_Detail_ID = parent.ID;
                item.Parent = parent;
                item.Childs?.ForEach(f =>
                {
                    f.INV_Found_ID = item.ID;
                    f.ID = GenerateCode.GuidMumber;
                });
                // If the view still holds a row with the copy's original ID, that row is removed
                // before the copies are created.
                if (DataBufferHelp.BufferToIItemViewModel<InvFound>(frame.DataView, m => m.ID == old) is var citem && citem is not null)
                {
                    frame.CRUD.Remove(citem.Value.Item1 as RollbackItem);
                }
            });
            var items = copies.Select(m => frame.DataView.CreateItem(m) as RollbackItem).ToList();
            frame.CRUD.Creates(items);
        }

        public static void Past_InvDetail(Module.JalleRix.Components.Inventory.FrameTreeInvDetail gvm, ItemNode focused)
        {
            var copies = MMF.PullEnumerable<InvDetail>().ToList();
            var pnode = focused?.Parent ?? gvm.FousedInvGcXm;
            // The insert position is the focused node's IndexOf, else the focused project's child
            // count, else 0; with no focus and 4 children, index is 4 and Creates gets 5.
            int index = focused?.IndexOf ?? gvm.FousedInvGcXm?.Children.Count() ?? 0;
            // Nothing happens without a parent node or without copies.
            if (pnode == default || copies.Count == 0) { return; }
            // The copies are linked into a tree by ID and PID, ordered by ODR, under a root with a
            // null value whose children are the top-level copies.
            var node = ZALRIZA.AppBase.Model.TreeNodeFoactor.NewTree<IIdPid>(null, copies, m => m.ODR);
            node.Children.ForEach(top => top.Traverse(node1 =>
            {
                // This runs on every visited node but always writes the same value, attaching the
                // copied top row to the paste target.
                top.Value.PID = pnode.ID;
                var item = (InvDetail)node1.Value;
                // The node's new ID must be set before its children's PID is written, or the
                // children would keep pointing at the old ID.
                item.ID = GenerateCode.GuidMumber;
                node1.Children.ForEach(m => { m.Value.PID = item.ID; });
                item.InvFounds?.ToList().ForEach(f =>
                {
                    f.ID = GenerateCode.GuidMumber;
                    f.INV_Detail_ID = item.ID;
                    f.Parent = item;
                    f.Childs?.ForEach(foundItem =>
                    {
                        foundItem.ID = GenerateCode.GuidMumber;
                        foundItem.INV_Found_ID = f.ID;
                        foundItem.Parent = f;
                        // Called for each found item once its ID, INV_Found_ID and Parent have
                        // been set.
                        gvm.dbProject.ConvertDbFoundAdv.InserIFoundItem(foundItem);
                    });
                });
            }));

            // The whole rewritten tree is flattened and inserted in one call just after the
            // computed index.
            var tems = node.FlattenValue().Select(m => gvm.DataView.CreateItem(m));
            (gvm.CRUD as Module.JalleRix.Components.Inventory.InvDetailCRUD).Creates(tems, index + 1);
        }

        #endregion CUSTOM图纸树C/P

        /// <summary>
        /// Splits sour into rows to add and rows to update using the database cache and runs action
        /// on each item after it has been placed in a list.
        /// </summary>
        private static (List<T>, List<T>) _pas<T>(DbBase dbProject, List<T> sour, bool ove, Action<T> action = default) where T : AModel, new()
        {
            var addlist = new List<T>();
            var updatelist = new List<T>();
            string codebuff = default;
            foreach (var item in sour)
            {
                // A new code is generated on every pass, even when overwrite mode keeps the item's
                // own ID.
                dbProject.TryNewID<T>(ref codebuff);
                if (ove)
                {
                    // In overwrite mode an item whose ID is already in the cache goes to
                    // updatelist; otherwise it is added with its copied ID unchanged.
                    if (dbProject.dbCache.Item<T>(item.ID) is not null)
                    {
                        updatelist.Add(item);
                    }
                    else
                    {
                        addlist.Add(item);
                    }
                }
                else
                {
                    // Without overwrite every item is renamed to the new code, so a paste never
                    // collides with an existing row.
                    item.ID = codebuff;
                    addlist.Add(item);
                }
                action?.Invoke(item);
            }
            return (addlist, updatelist);
        }

        /// <summary>
        /// Like the overload above, but matches against rows in the frame's view through
        /// predicate(dbrow, copy) and returns each row with its RollbackItem. doUpdate and doAdd
        /// receive that pair together with the copy.
        /// </summary>
        private static (List<(RollbackItem, T)>, List<(RollbackItem, T)>) _pas<T>(FrameViewCore frame, List<T> sour, bool ove, Func<T, T, bool> predicate, Action<(RollbackItem, T), T> doUpdate = default, Action<(RollbackItem, T), T> doAdd = default)
            where T : AModel, new()
        {
            var addlist = new List<(RollbackItem, T)>();
            var updatelist = new List<(RollbackItem, T)>();
            string codebuff = default;
            foreach (var item in sour)
            {
                frame.dbProject.TryNewID<T>(ref codebuff);
                if (ove)
                {
                    // A null predicate matches every row, so in overwrite mode any buffered row
                    // would count as a match.
                    if (DataBufferHelp.TryBufferToIItemViewModel<T>(frame.DataView, m => (predicate?.Invoke(m, item) ?? true), out var niov))
                    {
                        // The pair holds the existing view row and its value, not the copy; the
                        // copy reaches doUpdate as the second argument.
                        var fitem = (niov.Item1 as RollbackItem, niov.Item2);
                        updatelist.Add(fitem);
                        doUpdate?.Invoke(fitem, item);
                    }
                    else
                    {
                        // An unmatched copy gets the fresh code as its ID before a view item is
                        // created for it.
                        item.ID = codebuff;
                        var fitem = ((frame.DataView.CreateItem(item)) as RollbackItem, item);
                        addlist.Add(fitem);
                        doAdd?.Invoke(fitem, item);
                    }
                }
                else
                {
                    item.ID = codebuff;
                    var fitem = ((frame.DataView.CreateItem(item)) as RollbackItem, item);
                    addlist.Add(fitem);
                    doAdd?.Invoke(fitem, item);
                }
            }
            return (addlist, updatelist);
        }

        /// <summary>
        /// Copies values from from onto the row's value by property name, joining the row's
        /// property map with the one built for from's type.
        /// </summary>
        private static void copypro((IItemViewModel, object) to, object from)
        {
            var obs = to.Item1 as RollbackItem;
            foreach (var (dbrow_pro, copyrow_pro) in obs.GetProperties().Join(obs.GetProperties(from.GetType()), dbrow_pro => dbrow_pro.Key, copyrow_pro => copyrow_pro.Key, (dbrow_pro, copyrow_pro) => (dbrow_pro, copyrow_pro)))
            {
                var dbrow = dbrow_pro.Value.GetValue(obs.Value);
                var copyrow = copyrow_pro.Value.GetValue(from);

                // Equal values are skipped, but a null copy value over a non-null row value is
                // still written.
                if (copyrow == null && dbrow == null) { continue; }
                if (copyrow != null && copyrow.Equals(dbrow)) { continue; }
                // Relation and key properties are never overwritten; for example, a changed Name
                // is copied while a primary-key ID is left alone.
                if (dbrow_pro.Value.GetAttribute<OneToManyAttribute>() is not null) { continue; }
                if (dbrow_pro.Value.GetAttribute<ManyToOneAttribute>() is not null) { continue; }
                if (dbrow_pro.Value.GetAttribute<ForeignKeyAttribute>() is not null) { continue; }
                if (dbrow_pro.Value.GetAttribute<PrimaryKeyAttribute>() is not null) { continue; }
                // Writes go through the RollbackItem by property key, not straight onto the model
                // object.
                obs.SetValue(dbrow_pro.Key, copyrow);
            }
            return;
        }

    }
}
