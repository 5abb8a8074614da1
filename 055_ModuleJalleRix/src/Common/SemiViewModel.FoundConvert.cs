/*
 * Adds foundation records under the focused semi item, either from advanced-search choices or from
 * a dynamic custom payload. The public entry points return early when no item is focused, settle
 * the unit and fee code to use, then open a transaction on the semi view's Am. Inside it they edit
 * the focused row, write the unit and fee code, and map each ration to a SemFound tied to the
 * semi. Each ration's details become numbered child items, and the foundation is created through
 * the grid's CRUD.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Component.FoundAdv;
using ZALRIZA.Undo;
using AlriVik.Frame.Common;
using Module.JalleRix.Common.Found;
using Module.JalleRix.Components.Semi;
using Module.JalleRix.Components.Foundation;
using ZALRIZA.AppBase.Model;

namespace Module.JalleRix.Common {
    public static class SemiViewModelFoundConvertEx {
        /// <summary>
        /// 格式化自定义清单
        /// </summary>
        /// <param name="dbProject"></param>
        /// <param name="semi"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        private static SemFound _ConvertInvFound(DbProject dbProject, SemiUnivalent semi, dynamic Data) {
            // Map fills a SemFound from the dynamic data, and the semi ID then links it to its
            // parent.
            dynamic ret = dbProject.Map<SemFound>(Data);
            ret.SEM_Semi_ID = semi.ID;
            return ret;
        }
        /// <summary>
        /// 格式化清单消耗详细
        /// </summary>
        private static List<SemFoundItem> _ConvertInvFoundItem(DbProject dbProject, SemFound foundation, dynamic Data) {
            var items = (List<SemFoundItem>)dbProject.Map<List<SemFoundItem>>(Data);
            items.ForEach(m => {
                m.SEM_Semi_Found_ID = foundation.ID;
                // The item's Memo takes the returned item's Memo when the call returns one, and
                // otherwise keeps its own.
                var insertedItem = dbProject.ConvertDbFoundAdv.InserIFoundItem(m);
                m.Memo = insertedItem?.Memo ?? m.Memo;
                //确定顺序号
                m.ODR = (from item in items
                         orderby item.GljType, item.DetailCode
                         select item).ToList().IndexOf(m);
            });
            return items;
        }
        /// <summary>
        /// Only a null semi blocks adding.
        /// </summary>
        private static bool _CanAdd(SemiUnivalent semi) {
            if (semi == null)
                return false;
            return true;
        }
        /// <summary>
        /// Writes through SetValue on the rollback item, not directly on the model.
        /// </summary>
        private static void InvFoundProperty(RollbackItem vmInvDetail, string unit, string fid) {
            var FocusedValue = vmInvDetail.ItemValue<SemiUnivalent>();
            vmInvDetail.SetValue(() => FocusedValue.Unit, unit)
                .SetValue(() => FocusedValue.FetchFeeID, fid);
        }
        public static void FoundFromFoundAdv(this SemiUnivalentFrame vmSemi, SemFoundationFrameGrid VmFound, FoundAdvChroseArgs e) {
            if (!_CanAdd(vmSemi.FocusedValue))
                return;
            // With no args, the dialog supplies them; cancelling it adds nothing, and each chosen
            // arg runs its own conversion and transaction.
            if (e == null) {
                if (!FoundChroseDialogPageViewModel.ShowFrom(vmSemi.Container, out var args))
                    return;
                foreach (var arg in args) {
                    vmSemi._FoundFromFoundAdv(VmFound, arg);
                }
            }
            else {
                vmSemi._FoundFromFoundAdv(VmFound, e);
            }
        }
        private static void _FoundFromFoundAdv(this SemiUnivalentFrame vmSemi, SemFoundationFrameGrid VmFound, FoundAdvChroseArgs e) {
            if (!_CanAdd(vmSemi.FocusedValue))
                return;
            var conversion = new FoundAdvConversion(vmSemi.Container);
            // The focused item's own unit and fee code win; the conversion's UTD unit and the
            // template's FreeNoFree code are only fallbacks.
            var unit = vmSemi.FocusedValue.Unit ?? conversion.UTD.Unit;
            var fid = vmSemi.FocusedValue.FetchFeeID ?? vmSemi.dbProject.FeeTemplateManager.FreeNoFree.DIC_Code;
            conversion.Analysis(e, fid);
            // When the conversion dialog is declined, the method returns before any transaction or
            // edit.
            if (!conversion.ShowFrom())
                return;

            // BeginEdit and EndEdit bracket all changes inside the transaction, so unit, fee code
            // and new foundations form one edit.
            using (var trans = Transaction.Create(vmSemi.DataView.Am)) {
                //开始进行编辑
                vmSemi.FocusedRow.BeginEdit();
                InvFoundProperty(vmSemi.FocusedRow, unit, fid);
                foreach (var conversionData in conversion.ConversionDatas) {
                    SemFound foundation = _ConvertInvFound(vmSemi.dbProject, vmSemi.FocusedValue, conversionData.Ration);
                    foundation.Childs = _ConvertInvFoundItem(vmSemi.dbProject, foundation, conversionData.Details);
                    VmFound.CRUD.Create(foundation);
                }
                //确认推出编辑
                vmSemi.FocusedRow.EndEdit();
            }


        }



        //异形柱格式化
        public static void FoundFromCastum(this SemiUnivalentFrame vmSemi, SemFoundationFrameGrid VmFound, dynamic e) {
            //验证元素是否可创建
            if (!_CanAdd(vmSemi.FocusedValue))
                return;

            var ret = e;
            //初始化显示的单位
            string unit = vmSemi.FocusedValue.Unit ?? ret.Ration.Unit;
            //初始化显示的定额分类代码
            string fid = vmSemi.FocusedValue.FetchFeeID ??
                FoundConvertChroseFee
                .ChroseFee(vmSemi.Container, vmSemi.dbProject)?.DIC_Code;

            // A null or empty code ends the method before any edit.
            if (string.IsNullOrEmpty(fid))
                return;

            using (var trans = Transaction.Create(vmSemi.DataView.Am)) {
                //开始进行编辑
                vmSemi.FocusedRow.BeginEdit();
                InvFoundProperty(vmSemi.FocusedRow, unit, fid);
                var foundation = _ConvertInvFound(vmSemi.dbProject, vmSemi.FocusedValue, e.Ration);
                // This path stores items in ProjSemiFoundationDetail, while the advanced path uses
                // Childs.
                foundation.ProjSemiFoundationDetail = _ConvertInvFoundItem(vmSemi.dbProject, foundation, e.Details);
                VmFound.CRUD.Create(foundation);
                //确认推出编辑
                vmSemi.FocusedRow.EndEdit();
            }
            // After the transaction closes, focus moves to the last buffered row.
            VmFound.SetFocused(VmFound.DataView.DataBuffer.Last() as RollbackItem);
        }
    }
}
