/*
 * Undoable update of one RollbackItem. The constructor takes each backed-up field's old value into
 * Undo and its current value into Redo. ExecuteCore and UnExecuteCore restore one of these
 * snapshots, put a tree node back at its restored position, and write the item to the database.
 */
using System;
using System.Collections.Generic;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Interface;
using ZALRIZA.Undo;
using ZALRIZA.AppBase.DataView;

namespace ZALRIZA.AppBase.FrameCore
{
    public class UpdateItemAction : AbstractAction
    {
        public UpdateItemAction (RollbackItem item)
        {
            this.Value = item;
            this.Undo = new Dictionary<string, object>();
            this.Redo = new Dictionary<string, object>();
            // Only keys in item.Backup are captured, so a field changed without a backup entry is
            // not touched by undo or redo.
            foreach (var kv in item.Backup)
            {
                this.Undo[kv.Key] = kv.Value;
                this.Redo[kv.Key] = item[kv.Key];
            }

            // The item's DataView must be a DbDataCore. Otherwise the cast yields null and reading
            // DbBase throws.
            this.db = (item.DataView as DataView.DbDataCore).DbBase;
        }

        public Action<RollbackItem> Adder { get; set; }
        public Action<RollbackItem> Remover { get; set; }
        public RollbackItem Value { get; set; }
        public Dictionary<string, object> Redo { get; set; }
        public Dictionary<string, object> Undo { get; set; }
        public DbBase db { get; private set; }
        protected override void ExecuteCore()
        {
            this.Value.RestoreValue(this.Redo);
            // For nodes in an IRoot view, MoveTo places the node under its parent at the restored
            // NodeChildODR. This makes the tree order match the restored values before the row is
            // saved.
            if (this.Value is ItemNode node
                && node.DataView is IRoot)
                node.MoveTo(node.Parent, node.NodeChildODR);
            db.Update(Value);
                
        }
        protected override void UnExecuteCore()
        {
            this.Value.RestoreValue(this.Undo);
            if (this.Value is ItemNode node
                && node.DataView is IRoot)
                node.MoveTo(node.Parent, node.NodeChildODR);
            db.Update(Value);
        }


    }
}
