/*
 * Links inventory detail rows to one another through their Reference field: clearing links,
 * pointing user-picked rows at a parent row, or linking rows automatically by name. Rows come from
 * the frame's data buffer as rollback items paired with their InvDetail values. Each batch runs in
 * an undo transaction, and each row edit registers a RefAction that recalculates the row on redo
 * and undo.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using Unity;

namespace Module.JalleRix.Components.Inventory
{
    public class InvDetailReference
    {
        FrameTreeInvDetail InvFrame;

        protected ZALRIZA.AppBase.DbCore.DbProject dbProject => InvFrame.dbProject;

        protected ZALRIZA.AppBase.Common.Cache.DbCache dbCache => dbProject.dbCache;

        protected IUnityContainer Container => InvFrame.Container;

        /// <summary>
        /// Lazy pairing of each buffered rollback item with its value cast to InvDetail, so every
        /// use reads the buffer as it currently is.
        /// </summary>
        public IEnumerable<(RollbackItem f, InvDetail b)> ReferenceSource =>
             InvFrame.DataView.DataBuffer.Cast<RollbackItem>().Select(f => new { f, b = (InvDetail)f.Value }).Select(a => (a.f, a.b));

        InvDetail FocusedRow => InvFrame.FocusedValue;

        public InvDetailReference(FrameTreeInvDetail frameTree)
        {
            InvFrame = frameTree;

        }

        /// <summary>
        /// 清除不符合条件的，关联参数
        /// </summary>
        /// <param name="source"></param>
        public void ClearReference(IEnumerable<(RollbackItem f, InvDetail b)> source)
        {
            // Rows with a null or empty Reference are skipped, so only rows that carry a link get
            // an edit.
            using (ZALRIZA.Undo.Transaction.Create(InvFrame.DataView.Am))
            {
                //把不符合条件的清楚
                foreach (var i in source.Where(m => !string.IsNullOrEmpty(m.b.Reference)))
                {
                    RemoveRef(i);
                }
            }
        }

        void SetRef((RollbackItem f, InvDetail b) item, string reference)
        {
            var value = item.b;
            item.f.BeginEdit();
            // Price, Total, DrivePrice and DriveTotal are written back with their own values, so
            // they are recorded in the same edit as the new Reference.
            item.f.SetValue(() => value.Reference, reference)
                  .SetValue(() => value.Price, value.Price)
                  .SetValue(() => value.Total, value.Total)
                  .SetValue(() => value.DrivePrice, value.DrivePrice)
                  .SetValue(() => value.DriveTotal, value.DriveTotal);
            // Registered between BeginEdit and EndEdit; on execute or undo the action restores the
            // recorded values and recalculates the row.
            InvFrame.DataView.UpdateAction(new RefAction(item.f, InvFrame));
            item.f.EndEdit();
        }

        void RemoveRef((RollbackItem f, InvDetail b) item)
        {
            var value = item.b;
            item.f.BeginEdit();
            item.f.SetValue(() => value.Reference, null)
                  .SetValue(() => value.Price, value.Price)
                  .SetValue(() => value.Total, value.Total)
                  .SetValue(() => value.DrivePrice, value.DrivePrice)
                  .SetValue(() => value.DriveTotal, value.DriveTotal);
            InvFrame.DataView.UpdateAction(new RefAction(item.f, InvFrame));
            item.f.EndEdit();
        }

        public void ManualReference(InvDetail parent)
        {
            var select = FindReferenceViewModel.Show(Container, FocusedRow);
            if (select.Count() == 0)
                return;

            foreach (var i in select)
            {
                i.Reference = null;
            }

            using (ZALRIZA.Undo.Transaction.Create(InvFrame.DataView.Am,false))
            {
                // Joining on ID maps each selected InvDetail to its buffered row; a selection with
                // no matching row is dropped.
                var source = ReferenceSource.Join(select, f => f.b.ID, b => b.ID, (f, b) => f);
                foreach (var a in source)
                {
                    a.b.Reference = null;
                    // If parent is itself linked, its Reference is used instead of its ID, so new
                    // links point at the same target as parent rather than chaining through it.
                    SetRef(a, parent.Reference ?? parent.ID);
                }
            }
        }

        /// <summary>
        /// 自动关联所有相同的参数
        /// </summary>
        public void AutoReferenceAll()
        {
            using (ZALRIZA.Undo.Transaction.Create(InvFrame.DataView.Am))
            {
                foreach (var i in ReferenceSource.Where(m => m.b.FetchFeeID == null && m.b.IsNotNullReference))
                {
                    RemoveRef(i);
                }

                // Groups are ordered by FetchFeeID descending; the default comparer ranks null
                // lowest, so rows with a FetchFeeID come first and the first row becomes the
                // target.
                foreach (var item in ReferenceSource.GroupBy(m => m.b.Name).ToDictionary(m => m.Key, m => m.OrderByDescending(m1 => m1.b.FetchFeeID).ToList()))
                {
                    // Example: group A (FetchFeeID set), B and C (null) yields B and C with
                    // Reference = A.ID; a one-row group is unchanged.
                    item.Value.Skip(1).Where(m => m.b.FetchFeeID == null).ToList()
                        .ForEach(m =>
                        {
                            SetRef(m, item.Value.First().b.ID);
                        });
                }
            }
        }
    }


    public class RefAction : UpdateItemAction
    {
        FrameTreeInvDetail InvFrame;

        ZALRIZA.AppBase.DbCore.DbProject dbp => base.db as ZALRIZA.AppBase.DbCore.DbProject;
        public RefAction(RollbackItem item, FrameTreeInvDetail InvFrame) : base(item)
        {
            this.InvFrame = InvFrame;
        }

        protected override void ExecuteCore()
        {
            // The snapshot is restored before recalculating, so UpdateCalculateItem sees the
            // restored Reference and amounts.
            base.Value.RestoreValue(base.Redo);
            ZALRIZA.AppBase.DbCore.DbProjectUpdate.UpdateCalculateItem(dbp, base.Value.Value, null);
        }

        protected override void UnExecuteCore()
        {
            base.Value.RestoreValue(base.Undo);
            ZALRIZA.AppBase.DbCore.DbProjectUpdate.UpdateCalculateItem(dbp, base.Value.Value, null);
        }
    }
}
