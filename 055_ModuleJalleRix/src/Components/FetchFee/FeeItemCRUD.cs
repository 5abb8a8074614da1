/*
 * Keeps fee items in a tree grid in step with a shared master list of fee materials
 * (FeeTemplateMid), which the items point to through FreeBase, a numeric DIC_Code. New rows start
 * with a numbered placeholder name and FreeBase -9999. On create, such an item either reuses a
 * master entry with the same name or gets a new one with the next code. A rename is refused if the
 * name is taken. Otherwise it is carried to same-named items and to formulas in the same fee,
 * inside one undo transaction. On removal, the item's master entry goes once no other item uses
 * its code.
 */
using ZALRIZA.AppBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.Undo;
using ZALRIZA.Undo.Actions;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeItemCRUD : ZALRIZA.AppBase.DataView.TreeCRUD
    {
        #region 费用模板与费用材料连带更改
        /// <summary>
        /// Works on the project's dbCache and, after each change to the master list, rebinds the
        /// grid's FreeBase column so its choices match.
        /// </summary>
        class FeeTemplateMidOpera
        {
            FeeItemFrameTree _Frame;//与费用项目连带更改主表数据
            ZALRIZA.AppBase.Common.Cache.DbCache _dbCache;       

            public FeeTemplateMidOpera(FeeItemFrameTree frame)
            {
                this._Frame = frame;
                this._dbCache = frame.dbProject.dbCache;
            }

            /// <summary>
            /// 费用材料增加
            /// </summary>
            public void Add(FeeItem feeItem)
            {
                var oldft = _dbCache.Items<FeeTemplateMid>(m => m.Name == feeItem.Name).FirstOrDefault();
                // A new entry is made only for an item still marked -9999 whose name has no entry
                // yet; a name match is reused whatever the mark.
                if (feeItem.FreeBase == -9999 && oldft == null)
                {
                    // Every DIC_Code must parse as an integer; with codes 3 and 7 the new entry
                    // gets 8.
                    int maxcode = _dbCache.Items<FeeTemplateMid>().Max(m => int.Parse(m.DIC_Code));
                    oldft = new FeeTemplateMid()
                    {
                        ID = GenerateCode.GuidMumber,
                        Name = feeItem.Name,
                        DIC_Code = (maxcode + 1).ToString()
                    };
                    _dbCache.Add(oldft);
                    ModuleUnity.Bind_FreeBase_Column_ItemsSource(_Frame.GridControl, _dbCache);
                }
                feeItem.FreeBase = long.Parse(oldft.DIC_Code);
            }
            /// <summary>
            /// 费用材料修改名称
            /// </summary>
            public void Update(FeeItem feeItem)
            {
                // If another entry already has the new name, the item joins that entry instead of
                // renaming its own.
                var oldft = _dbCache.Items<FeeTemplateMid>(m => m.Name == feeItem.Name).FirstOrDefault();
                if (oldft != null)
                {
                    // Remove runs while FreeBase still holds the old code, so it can drop the old
                    // entry if no other item uses it; only then is FreeBase repointed.
                    Remove(feeItem);
                    feeItem.FreeBase = int.Parse(oldft.DIC_Code);
                    return;
                }
                // Otherwise the entry behind the current code is renamed in place, so every item
                // sharing that code follows the new name.
                var old = _dbCache.Items<FeeTemplateMid>(m => m.DIC_Code == feeItem.FreeBase.ToString()).FirstOrDefault();
                if (old != null)
                {
                    old.Name = feeItem.Name;
                    ModuleUnity.Bind_FreeBase_Column_ItemsSource(_Frame.GridControl, _dbCache);
                }

            }
            /// <summary>
            /// 费用材料删除
            /// </summary>
            public void Remove(FeeItem feeItem)
            {
                var old = _dbCache.Items<FeeTemplateMid>(m => m.DIC_Code == feeItem.FreeBase.ToString()).FirstOrDefault();
                // True when some other item, by ID, shares this FreeBase; the entry is then kept.
                var isnotexist = _dbCache.Items<FeeItem>().Any(m => m.FreeBase.ToString() == feeItem.FreeBase.ToString() && feeItem.ID != m.ID);
                if (old != null && !isnotexist)
                {
                    _dbCache.Remove(old);
                    ModuleUnity.Bind_FreeBase_Column_ItemsSource(_Frame.GridControl, _dbCache);
                }
            }
        }
        private FeeTemplateMidOpera __FeeTemplateMidOpera;
        /// <summary>
        /// Created on first use, since it needs the frame and its dbProject.
        /// </summary>
        FeeTemplateMidOpera _FeeTemplateMidOpera => __FeeTemplateMidOpera == null ? __FeeTemplateMidOpera = new FeeTemplateMidOpera(frame) : __FeeTemplateMidOpera;
        #endregion

        FeeItemFrameTree frame => Frame as FeeItemFrameTree;
        public TreeDataCore<FeeItem> _DataView => Frame.DataView as TreeDataCore<FeeItem>;

        protected override RollbackItem _Create(object value = null)
        {
            var newItem = base._Create(value);
            var feeItem = newItem.Value as FeeItem;
            //新建时我将费用材料和费用项目建立了关系
            //这里连带更新新建费用材料的费用材料主表
            _FeeTemplateMidOpera.Add(feeItem);
            return newItem;
        }
        public override void Update(RollbackItem value)
        {
            //名称不能重复
            if (frame.DataView.ValueTo<FeeItem>().Count(m => m.Name == value.ItemValue<FeeItem>().Name) >= 2)
            {
                Messagebox.MessageShow(value.ItemValue<FeeItem>().Name + "已存在！", System.Windows.MessageBoxImage.Hand);
                value.RestoreValue();
                return;
            }
            //连带更新（项目，费用关系）
            using (var tran = ZALRIZA.Undo.Transaction.Create(_DataView.Am))
            {
                // This call and the one after the update bracket the edit in the same transaction,
                // so the detail sum ratios are recomputed when it is replayed either way.
                AcEx.RecordAction(new CallMethodAction(null, () => frame.dbProject.FeeTemplateManager.update_fee_detail_sum_ratio()), _DataView.Am);

                if (value.GetOldValue("Name") != value["Name"])
                {
                    //更新名称相同的费用项
                    Unite_FeeItem_Name(frame.Fee, value);
                    //更新费用材料主表名称
                    _FeeTemplateMidOpera.Update(value.ItemValue<FeeItem>());
                    //修改名称相当于“删除老的费用项”和“增加新的费用项”
                    //所以,不只修改费用材料主表，还有检查老的费用材料是否还被使用
                }

                // Applied after the related renames so all of them sit in the one transaction.
                this.DataView.UpdateAction(value);

                AcEx.RecordAction(new CallMethodAction(() => frame.dbProject.FeeTemplateManager.update_fee_detail_sum_ratio(), null), _DataView.Am);
            }
        }
        /// <summary>
        /// 更新名称相同的费用项
        /// </summary>
        private void Unite_FeeItem_Name(Fee fee, RollbackItem editValue)
        {
            // Items in the same fee that carried the old name, other than the edited one, take the
            // new name.
            foreach (var item in frame.dbProject.dbCache.Items<FeeItem>().Where(m => m.ID != editValue["ID"].ToString() && m.Fee_ID == fee.ID && m.Name == editValue.GetOldValue("Name").ToString()))
            {
                item.Name = editValue.ItemValue<FeeItem>().Name;
            }
            //其他费用项的公式中，更新名称
            foreach (var item in frame.dbProject.dbCache.Items<FeeItem>().Where(m => m.Fee_ID == fee.ID && !string.IsNullOrEmpty(m.Formula)))
            {
                // Only whole operands between + - * / ( ) are renamed; the split keeps the operators,
                // so the formula is joined back as it was. For example, renaming A to B turns
                // "A+AB" into "B+AB".
                var parts = Regex.Split(item.Formula, @"(\+|\-|\*|\/|\(|\))").Select(m => !string.IsNullOrEmpty(m) && m == editValue.GetOldValue("Name").ToString() ? editValue.ItemValue<FeeItem>().Name : m);
                item.Formula = string.Concat(parts);
            }
        }

        /// <summary>
        /// 删除费用材料
        /// </summary>
        public override int Remove(RollbackItem value, bool showConfirm, bool useCanDelete = true)
        {
            // The master entry is checked and possibly dropped before the base removal runs.
            _FeeTemplateMidOpera.Remove(value.ItemValue<FeeItem>());
            return base.Remove(value, showConfirm, useCanDelete);
        }

        protected override ItemNode NewRow()
        {
            // Takes the first run of digits in each name (0 if none), so names "请输入名称3" and "A12"
            // give 12 and the new row is numbered 13.
            int maxdegree = frame.DataView.ValueTo<FeeItem>().Select(m => Regex.IsMatch(m.Name, @"\d+") ? int.Parse(Regex.Match(m.Name, @"\d+").Value) : 0).DefaultIfEmpty(0).Max();

            // No fee selected means no row is created.
            if (frame.Fee == null)
                return null;
            var newItem = new FeeItem
            {
                Name = string.Format("{0}{1}", "请输入名称", maxdegree + 1),
                Fee_ID = frame.Fee.ID,
                ID = GenerateCode.GuidMumber,
                Print = "打印",
                Unit = "%",
                RatioFormula = "*1",
                FreeBase = -9999
            };
            return (ItemNode)base.ModalToIitem(newItem);
        }
    }
}
