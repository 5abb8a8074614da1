/*
 * Builds the arguments for a change to a quota tree row. Create finds the row's parent and all
 * rows under that parent, then gathers the ration details for each of those sibling codes. It
 * keeps the details whose RationCode equals the row's UCode as the row's own materials, and also
 * collects the full parent chain from DbFoundAdv.AllParents.
 */
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FoundAdv;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIZA.AppBase.Component.FoundAdv
{
    /// <summary>
    /// 签证数据库更改参数
    /// </summary>
    public class FoundAdvChroseArgs
    {
        public DbFoundAdv Dbase { get; set; }
        /// <summary>
        /// 选中的数据
        /// </summary>
        public UFoundationTreeUnionRation Data { get; set; }
        /// <summary>
        /// 选中数据的定额
        /// </summary>
        public List<UFoundationTreeRationDetail> OriginDetails { get; set; }
        /// <summary>
        /// 父级集合
        /// </summary>
        public List<UFoundationTreeUnionRation> ParentItems { get; set; }

        /// <summary>
        /// 同级创建
        /// </summary>
        public List<UFoundationTreeUnionRation> OneParentChilds { get; set; }

        /// <summary>
        /// 同级定额的材料
        /// </summary>
        public List<UFoundationTreeRationDetail> OneParentChildDetails { get; set; }

        public static FoundAdvChroseArgs Create(UFoundationTreeUnionRation row, DbFoundAdv dfb)
        {
            var parent = dfb.UFoundationTreeUnionRation.Where(m => m.ID == row?.PID).FirstOrDefault();
            // This edits the row passed in, so an empty Memo inherits the parent's Memo. The row's
            // PID must match an existing record, because the parent's Memo and ID are read without
            // a check.
            row.Memo = !string.IsNullOrEmpty(row.Memo) ? row.Memo : parent.Memo;
            var items = dfb.UFoundationTreeUnionRation.Where(m => m.PID == parent.ID).ToList();
            // Details come from every child of the parent, so the selected row's own details are
            // included before they are filtered into curMat.
            var mats = items.SelectMany(m => dfb.GetRationDetailByCodeUnionName(m.UCode)).ToList();

            var curMat = mats.Where(m => m.RationCode == row.UCode).ToList();
            return new FoundAdvChroseArgs
            {
                Dbase = dfb,
                Data = row,
                ParentItems = dfb.AllParents(row.PID).ToList(),
                OriginDetails = curMat,
                OneParentChilds = items,
                OneParentChildDetails = mats,
            };

        }
    }
}
