/*
 * Creates, deletes and bulk-clears InvFound rows in a grid that sits under a parent frame whose
 * focused row holds an InvDetail. New rows get a fresh code from the project and are linked to
 * that InvDetail. Each removal goes through Remove_update_invDetail, which works inside a
 * transaction on the data view's Am. It removes the row and then rewrites the parent InvDetail
 * from the InvFound rows the cache still holds for it. ClearFounds also removes each InvFound's
 * InvFoundItem rows before that step.
 */
using Module.JalleRix.Common;

using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks; using System.Windows.Controls; using System.Windows.Input;
using AlriVik.Frame.Controls; using System.Windows; using DevExpress.Xpf.Grid;using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.DataView;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.Undo;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DbCore;

namespace Module.JalleRix.Components.Inventory
{
    public class InvFoundCRUD : GridCRUD
    {
        /// <summary>
        /// Null when Frame is not an InvFoundFrameGrid; every member below dereferences it.
        /// </summary>
        InvFoundFrameGrid _Frame => Frame as InvFoundFrameGrid;

        protected override RollbackItem NewRow()
        {
            // The parent's focused row must be an IItemViewModel holding an InvDetail, or the ID
            // lookup throws; new rows start at Amount 1 in unit "100m³".
            var expression = new InvFound()
            {
                FoundationCode = _Frame.dbProject.NewID<InvFound>(),
                INV_Detail_ID = (_Frame.ParentFrame.FocusedRow as IItemViewModel).ItemValue<InvDetail>().ID,
                Amount = 1,
                Unit = "100m³"
            };
            return DataView.CreateItem(expression) as RollbackItem;
        }
        /// <summary>
        /// 移除选择的行数据
        /// </summary>
        protected override int Remove()
        {
            // Two or more selected rows take the batch path with the count in the prompt;
            // otherwise only the focused row is removed. Declining either prompt returns -1.
            if (_Frame.SelectedItems.Count >= 2)
            {
                if (Messagebox.MessageShow($"确定要删除{_Frame.SelectedItems.Count}条数据么？", MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return -1;
                }

                // The selection is copied to a list first, so the loop does not enumerate
                // SelectedItems while rows are being removed.
                foreach (RollbackItem item in _Frame.SelectedItems.Cast<RollbackItem>().ToList())
                {
                    Remove_update_invDetail(_Frame.ParentFrame.FocusedRow, item);
                }
            }
            else
            {
                if (Messagebox.MessageShow("确定要删除么？", MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return -1;
                }

                Remove_update_invDetail(_Frame.ParentFrame.FocusedRow, _Frame.FocusedRow);
            }
            return 1;
        }
        /// <summary>
        /// 移除并更新父数据
        /// </summary>
        int Remove_update_invDetail(RollbackItem invdetail, RollbackItem found)
        {
            using (Transaction.Create(_Frame.DataView.Am, false))
            {
                InvDetail p_InvDetail = invdetail.ItemValue<InvDetail>();
                DataView.RemoveAction(found);
                
                // Queried after RemoveAction, so it counts only the InvFound rows left under this
                // InvDetail.
                var found_tem = _Frame.DataView.dbCache.Items<InvFound>(m => m.INV_Detail_ID == p_InvDetail.ID);
                bool has = found_tem.Count() > 0;
                // With none left, FetchFeeID becomes null and Price, Total, DrivePrice and
                // DriveTotal become 0; with some left, the current values are written back
                // unchanged.
                string ID = has ? p_InvDetail.FetchFeeID : null;
                invdetail
                    .SetValue(() => p_InvDetail.FetchFeeID, ID)
                    .SetValue(() => p_InvDetail.Price, !has ? 0 : p_InvDetail.Price)
                    .SetValue(() => p_InvDetail.Total, !has ? 0 : p_InvDetail.Total)
                    .SetValue(() => p_InvDetail.DrivePrice, !has ? 0 : p_InvDetail.DrivePrice)
                    .SetValue(() => p_InvDetail.ShiGongFangFa, Untity.UpdateShiGongFangFa(p_InvDetail, found_tem))
                    .SetValue(() => p_InvDetail.DriveTotal, !has ? 0 : p_InvDetail.DriveTotal);
                // Saves the rewritten parent row.
                Update(invdetail);
                return 1;
            }
        }
        // 清理循环过度表
        public void ClearFounds(FrameTreeInvDetail frame)
        {
            // One transaction covers the whole clear, so nested removals all fall under it.
            using (Transaction.Create(_Frame.DataView.Am, false))
            {
                foreach (var inv in frame.SelectedItemTuble.ToList())
                {
                    // Item2 is the model used for matching and Item1 the rollback item passed to
                    // removal.
                    foreach (var found in  _Frame.MasterData.BufferTo<InvFound>(m=>m.INV_Detail_ID==inv.Item2.ID).ToList())
                    {
                        // 取消数据关联
                        foreach (var item in _Frame.ChildData.BufferTo<InvFoundItem>(m=>m.INV_Found_ID==found.Item2.ID).ToList())
                        {
                            DataView.RemoveAction(item.Item1);
                        }

                        // The parent is recomputed after each removal, so its price fields reach
                        // zero only after its last InvFound is gone.
                        Remove_update_invDetail(inv.Item1,found.Item1);
                      
                    }
                }
            }
        }
    }
}
