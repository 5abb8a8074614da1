/*
 * Adds found records under the focused inventory-detail row of a tree view, either from
 * advanced-search choices or from a dynamic object supplied by the caller. Each entry point first
 * checks the focused row with _CanAdd. Inside one undo transaction it then writes a unit and fee
 * code onto that row, converts the chosen data into InvFound records with InvFoundItem children,
 * and creates them through the found view's CRUD. Afterwards it focuses the last buffered row of
 * the found view.
 */
using Module.JalleRix.Common.Found;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Module.JalleRix.Components.Inventory;
using AlriVik.Frame.Controls;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.DataView;
using Module.JalleRix.Components.Foundation;
using ZALRIZA.AppBase.Component.FoundAdv;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;

namespace Module.JalleRix.Common
{
    public static class InvDetailFoundOperate
    {
        #region 添加定额
        #region FormFoundAdv

        /// <summary>
        /// 直接选定额
        /// </summary>
        /// <param name="vmInvDetail"></param>
        /// <param name="VmFound"></param>
        public static void FoundFromFoundAdv(FrameViewCore vmInvDetail, FrameViewCore VmFound, FoundAdvChroseArgs e = null)
        {
            // vmInvDetail must be a FrameTreeInvDetail, because invTree is used below without a
            // null check.
            var invTree = vmInvDetail as FrameTreeInvDetail;
            var invDetail = invTree.FocusedValue;
            if (!_CanAdd(invDetail))
                return;
            // With no argument, a dialog collects a list of choices, and cancelling it leaves
            // everything unchanged. Each choice then runs its own check, conversion dialog and
            // transaction.
            if (e == null)
            {
                if (!FoundChroseDialogPageViewModel.ShowFrom(invTree.Container, out List<FoundAdvChroseArgs> args))
                    return;
                foreach (var arg in args)
                    _FoundFromFoundAdv(invTree, VmFound, arg);
            }
            else
                _FoundFromFoundAdv(invTree, VmFound, e);
        }

        #endregion

        /// <summary>
        /// 直接选定额
        /// </summary>
        /// <param name="vmInvDetail"></param>
        /// <param name="VmFound"></param>
        public static void FoundFromCastum(FrameViewCore vmInvDetail, FrameViewCore VmFound, dynamic e = null)
        {
            var invTree = vmInvDetail as FrameTreeInvDetail;
            var invDetail = invTree.FocusedValue;
            if (!_CanAdd(invDetail))
                return;
            // A unit or fee ID already on the row wins. Only when it is null does the code fall
            // back to the ration's unit or to a fee picked in a dialog.
            string unit = invTree.FocusedValue.Unit ?? e.Ration.Unit;
            var fid = invTree.FocusedValue.FetchFeeID ?? FoundConvertChroseFee.ChroseFee(vmInvDetail.Container, invTree.dbProject)?.DIC_Code;
            // A null or empty fee code, such as after cancelling the fee dialog, stops before any
            // row is edited.
            if (string.IsNullOrEmpty(fid))
                return;
            // Grouping the row edit and the found creation in one transaction lets a single undo
            // revert both.
            using (ZALRIZA.Undo.Transaction.Create(vmInvDetail.DataView.Am))
            {
                vmInvDetail.FocusedRow.BeginEdit();
                InvFoundProperty(vmInvDetail.FocusedRow, unit, fid);

                var found = FoundOpera.ConvertInvFound<InvFound>(vmInvDetail.DataView.DbBase, invTree.FocusedValue, null, e.Ration) as InvFound;
               
                found.Childs = _ConvertInvFoundItem(invTree.dbProject, found, e.Details);
                VmFound.CRUD.Create(found);
                vmInvDetail.FocusedRow.EndEdit();
            }
            // Focuses the last entry in the found view's buffer, which is where the newly created
            // record is expected to land.
            VmFound.SetFocused(VmFound.DataView.DataBuffer.Last() as RollbackItem);
        }


        #region private foundMethod
        private static void _FoundFromFoundAdv(FrameTreeInvDetail vmInvDetail, FrameViewCore VmFound, FoundAdvChroseArgs e)
        {
            // Repeated here because this runs once per chosen argument, and the earlier choices
            // may already have changed the row.
            if (!_CanAdd(vmInvDetail.FocusedValue))
                return;

            FoundAdvConversion conversions = new FoundAdvConversion(vmInvDetail.Container);
            conversions.Analysis(e);
            // A false result from the conversion dialog returns before any edit.
            if (!conversions.ShowFrom())
                return;
            var unit = vmInvDetail.FocusedValue.Unit ?? conversions.UTD.Unit;
            var fid = vmInvDetail.FocusedValue.FetchFeeID ?? conversions.FeeCode;
            using (ZALRIZA.Undo.Transaction.Create(vmInvDetail.DataView.Am))
            {
                vmInvDetail.FocusedRow.BeginEdit();
                InvFoundProperty(vmInvDetail.FocusedRow, unit, fid);
                // Creates one InvFound per conversion entry, all within the same transaction.
                foreach (var conversionData in conversions.ConversionDatas)
                {
                    var found = FoundOpera.ConvertInvFound<InvFound>(vmInvDetail.DataView.DbBase, vmInvDetail.FocusedValue, conversionData, conversionData.Ration);
                    found.Childs = _ConvertInvFoundItem(vmInvDetail.dbProject, found, conversionData.Details);
                    VmFound.CRUD.Create(found);
                }
                // Recomputes ShiGongFangFa from every InvFound now in the found view plus the memo
                // of the advanced arguments. The value is written through the row so it joins the
                // open edit.
                var rsult = vmInvDetail.FocusedValue.UpdateShiGongFangFa(VmFound.DataView.ValueTo<InvFound>(), conversions.AdvArgs.Data.Memo);
                vmInvDetail.FocusedRow.SetValue(() => vmInvDetail.FocusedValue.ShiGongFangFa, rsult);
                vmInvDetail.FocusedRow.EndEdit();
            }
            VmFound.SetFocused(VmFound.DataView.DataBuffer.Last() as RollbackItem);
        }
        /// <summary>
        /// Writes unit and fee ID through the RollbackItem rather than onto the model directly.
        /// </summary>
        private static void InvFoundProperty(RollbackItem vmInvDetail, string unit, string fid)
        {
            var invDetail = vmInvDetail.ItemValue<InvDetail>();
            vmInvDetail.SetValue(() => invDetail.Unit, unit)
                .SetValue(() => invDetail.FetchFeeID, fid);
        }
        /// <summary>
        /// Returns false silently on null. A row with children gets an error message and is
        /// refused. A row with a Reference set continues only if the user answers Yes.
        /// </summary>
        private static bool _CanAdd(ZALRIZA.AppBase.Model.WandH.InvDetail invDetail)
        {
            if (invDetail == null)
                return false;
            if (invDetail.HasChild())
            {
                "有下级节点的清单无法添加定额。".MessageShow(System.Windows.MessageBoxImage.Hand);
                return false;
            }
            if (!string.IsNullOrEmpty(invDetail.Reference))
            {
                if ($"{invDetail.Name}已设置了引用其它清单的单价，点击【确定】将取消引用并添加定额".MessageShow(MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Maps the dynamic data to items and links each one to the found record's ID. An item
        /// keeps its own Memo when InserIFoundItem returns none.
        /// </summary>
        private static List<InvFoundItem> _ConvertInvFoundItem(ZALRIZA.AppBase.DbCore.DbProject dbProject, InvFound invFound, dynamic Data)
        {
            List<InvFoundItem> items = dbProject.Map<List<InvFoundItem>>(Data);
            items.ForEach(m =>
            {
                m.INV_Found_ID = invFound.ID;
                var memo = dbProject.ConvertDbFoundAdv.InserIFoundItem(m);
                m.Memo = memo.Memo ?? m.Memo;
                // ODR is the item's index after sorting by GljType, then DetailCode. For example,
                // items (2,B), (1,C), (1,A) sort to (1,A), (1,C), (2,B), so they get ODR 2, 1, 0.
                m.ODR = items.OrderBy(mm => mm.GljType).ThenBy(mm => mm.DetailCode).ToList().IndexOf(m);
            });
            return items;
        }
        #endregion
        #endregion
    }
}
