/*
 * Manages Fee rows in a grid and keeps their FeeItem children in the data cache in step. Update
 * records three undoable actions in one transaction: update_fee_detail_sum_ratio is passed as the
 * second delegate of the first call action and as the first delegate of the last. Between them
 * sits a RollbackAbstractAction that swaps backed-up values and reapplies an edited ratio. _Create
 * and Synchronize both use copyNewFeeItems to clone the focused fee's items under fresh IDs.
 */
using FrameCore = ZALRIZA.AppBase.FrameCore;
using ZALRIZA.Undo;
using Module.JalleRix.Common;
using ZALRIZA.AppBase;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Linq;
using Undo = ZALRIZA.Undo;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.Undo.Actions;
using ZY.BasicDevelopmentKit;
using ZALRIZA.AppBase.Common.Calculate;
using System;
using DevExpress.Spreadsheet;
using AlriVik.Frame.Common;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeCRUD : GridCRUD
    {
        private FeeViewModel _Frame => Frame as FeeViewModel;

        public class RollbackAbstractAction : ZALRIZA.Undo.AbstractAction
        {
            public RollbackAbstractAction(RollbackItem item, FeeCRUD feeCRUD, CurrentEdit current)
            {
                Value = item;
                this.feeCRUD = feeCRUD;
                Undo = new Dictionary<string, object>();
                Redo = new Dictionary<string, object>();
                // Only keys in Backup are captured: Undo takes the backed-up value and Redo the
                // row's current value for each one, so fields that were never backed up are left
                // untouched in either direction.
                foreach (var iten in item.Backup)
                {
                    Undo[iten.Key] = iten.Value;
                    Redo[iten.Key] = item[iten.Key];
                }
                // Copied into a new object so later changes to the frame's current edit do not
                // alter what this action replays.
                if (current != null)
                {
                    CurrentRatio = new CurrentEdit() { FieldName = current.FieldName, NewValue = current.NewValue, OldValue = current.OldValue };
                }
            }
            private FeeCRUD feeCRUD { get; set; }
            public System.Action<RollbackItem> Adder { get; set; }
            public System.Action<RollbackItem> Remover { get; set; }
            public RollbackItem Value { get; set; }
            public CurrentEdit CurrentRatio { get; set; }
            public Dictionary<string, object> Redo { get; set; }
            public Dictionary<string, object> Undo { get; set; }

            /// <summary>
            /// Redo restores the newer values, writes the new ratio to the matching FeeItems, then
            /// recalculates the row in the project.
            /// </summary>
            protected override void ExecuteCore()
            {
                Value.RestoreValue(Redo);
                _unionUpdateFeeItemRatio(Value, true);
                DbProjectUpdate.UpdateCalculateItem(feeCRUD.DataView.DbBase as DbProject, Value.Value);
            }

            protected override void UnExecuteCore()
            {
                Value.RestoreValue(Undo);
                _unionUpdateFeeItemRatio(Value, false);
                DbProjectUpdate.UpdateCalculateItem(feeCRUD.DataView.DbBase as DbProject, Value.Value);
            }

            /// <summary>
            /// Maps the edited field name to a template entry whose DIC_Code, parsed as a long,
            /// identifies the fee base; the first FeeItem of this fee with that FreeBase gets the
            /// ratio. ReUn picks the side: with NewValue 5 and OldValue 3, redo writes 5 and undo
            /// writes 3.
            /// </summary>
            private void _unionUpdateFeeItemRatio(RollbackItem value, bool ReUn)
            {
                if (CurrentRatio == null) return;
                var ra = ReUn ? CurrentRatio.NewValue : CurrentRatio.OldValue;
                var fee = value.Value as Fee;
                feeCRUD._Frame.FiledInFeeTemplateMid(CurrentRatio?.FieldName, out var ftm);
                var item = feeCRUD.DataView.dbCache.Items<FeeItem>().Where(m => m.Fee_ID == fee.ID && m.FreeBase == long.Parse(ftm.DIC_Code)).FirstOrDefault();
                item.Ratio = ra;
                Action action = () =>
                {
                    var fids = feeCRUD.DataView.dbCache.Items<Fee>().Where(m => m.Type == fee.Type)
                        .Select(m => m.ID);
                    foreach (var m in feeCRUD.DataView.dbCache.Items<FeeItem>().Where(m => fids.Contains(m.Fee_ID) && m.FreeBase == long.Parse(ftm.DIC_Code)))
                    {
                        m.Ratio = ra;
                    }
                };

                // Only when the fee toolbar's ShowConfirmBox flag is set does the same ratio also
                // go to that fee base in every fee sharing this fee's Type.
                if ((feeCRUD._Frame.ToolBar as ToolBarFee).ShowConfirmBox) action();
            }
        }

        public override void Update(RollbackItem value)
        {
            using (Undo.Transaction.Create(DataView.Am))
            {
                //重算ratio和ratioformula
                FrameCore.AcEx.RecordAction(new CallMethodAction(() => { }, _Frame.dbProject.FeeTemplateManager.update_fee_detail_sum_ratio), DataView.Am);
                // Passes the frame's current edit so undo and redo can replay the ratio change; a
                // null edit leaves ratios alone.
                FrameCore.AcEx.RecordAction(new RollbackAbstractAction(value, this, _Frame._CurrentEdit), DataView.Am);
                FrameCore.AcEx.RecordAction(new CallMethodAction(_Frame.dbProject.FeeTemplateManager.update_fee_detail_sum_ratio, () => { }), DataView.Am);
            }
        }

        /// <summary>
        /// Copies the focused fee rather than making a blank one: it gets a new ID that also serves
        /// as DIC_Code, its name with 复制 appended, and freshly keyed copies of its items. Returns
        /// null when nothing is focused.
        /// </summary>
        protected override RollbackItem _Create(object value = null)
        {
            if (_Frame.FocusedValue == null) return null;
            var item = DataView.DbBase.Map<Fee>(_Frame.FocusedValue);
            item.ID = GenerateCode.GuidMumber;
            item.Name = item.Name + "复制";
            item.DIC_Code = item.ID;
            item.FeeItems = copyNewFeeItems(_Frame.FocusedValue, item);
            return base._Create(item);
        }

        /// <summary>
        /// Makes two passes over the source fee's cached items: the first pairs each old ID with a
        /// newly generated one, and the second builds copies and remaps both ID and PID through
        /// that lookup, keeping parent links inside the copy. A non-null PID outside the same fee
        /// makes the lookup throw. The copies are returned, not cached.
        /// </summary>
        public List<FeeItem> copyNewFeeItems(Fee from, Fee to)
        {
            string oID = from.ID;
            Dictionary<string, z<string, string, string>> idcopy = DataView.dbCache.Items<FeeItem>().Where(f => f.Fee_ID == oID).Select(f => new z<string, string, string>(f.ID, f.PID, GenerateCode.GuidMumber)).ToDictionary(k => k.ID);
            return DataView.dbCache.Items<FeeItem>().Where(f => f.Fee_ID == oID).Select(f => new FeeItem()
            {
                ID = idcopy[f.ID].NewID,
                PID = f.PID == null ? null : idcopy[f.PID].NewID,
                Name = f.Name,
                Fee_ID = to.ID,
                Code = f.Code,
                Formula = f.Formula,
                FreeBase = f.FreeBase,
                Level = f.Level,
                ODR = f.ODR,
                Print = f.Print,
                Ratio = f.Ratio,
                RatioFormula = f.RatioFormula,
                Unit = f.Unit
            }).ToList();
        }
        /// <summary>
        /// Overwrites the items of the fees chosen in a dialog with copies of the focused fee's
        /// items; these cache edits are made directly, outside any undo transaction.
        /// </summary>
        public void Synchronize()
        {
            var (checkeds, maps) = FeeSynchronize.ShowDialog(
                DataView.ValueTo<Fee>().Where(m => m.ID != _Frame.FocusedValue.ID),
                _Frame.FocusedValue.Name);
            if (!checkeds) return;
            var s_map = maps.ToDictionary(m => m.id);
            foreach (var item in DataView.ValueTo<Fee>().Where(m => s_map.ContainsKey(m.ID)))
            {
                var a_item = item;
                // Percentage items are grouped by FreeBase before the old items are removed,
                // because the removal would lose their ratios.
                var oodRatio_map = DataView.dbCache.Items<FeeItem>(m => m.Fee_ID == a_item.ID && m.Unit == "%")
                                      .GroupBy(m => m.FreeBase)
                                      .ToDictionary(m => m.Key);
                DataView.dbCache.Items<FeeItem>(m => m.Fee_ID == a_item.ID).ToList().ForEach(m =>
              {
                  DataView.dbCache.Remove<FeeItem>(m);
              });
                item.FeeItems = copyNewFeeItems(_Frame.FocusedValue, item);
                // With radio set, old ratios survive: if the old fee had a % item with FreeBase 7
                // and ratio 12, the new copy with FreeBase 7 gets 12 instead of the focused fee's
                // ratio. Only the first item of each group is used.
                if (s_map[item.ID].radio == true)
                    foreach (var sm in item.FeeItems)
                    {
                        if (oodRatio_map.ContainsKey(sm.FreeBase))
                        {
                            sm.Ratio = oodRatio_map[sm.FreeBase].First().Ratio;
                        }
                    }
                item.FeeItems.ForEach(m =>
                {

                    DataView.dbCache.Add<FeeItem>(m);
                });
            }
            Frame.DataSource.Refresh();
        }
    }
}
