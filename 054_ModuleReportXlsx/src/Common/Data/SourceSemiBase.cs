/*
 * Base for semi-finished-goods sources, whose Append_FUnit adds extra columns to an item from its
 * SemFound rows.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using System.Reflection;
using ZALRIZA.AppBase.Common;

namespace Module.ReportXlsx.Common.Data
{
    /// <summary>
    /// 半成品清单数据源
    /// </summary>
    public abstract class SourceSemiBase : EReport
    {
        public SourceSemiBase(SourceItem entity, ReportAModel rb) : base(entity, rb)
        {

        }

        protected void Append_FUnit(SemiUnivalent item)
        {
            item.AppendCols = item.AppendCols ?? new Dictionary<string, object>();

            var funits = dbCache.Items<ZALRIZA.AppBase.Model.SemFound>(m=>m.SEM_Semi_ID == item.ID);

            item.AppendCols["FUnit"] = funits?.FirstOrDefault()?.Unit;

            // FUnit takes the Unit of the first SemFound row. ShiGongFangFa joins each row's value
            // with "\r", and since Distinct runs on a one-element array, repeated values are kept.
            item.AppendCols["ShiGongFangFa"] = string.Join("\r",funits.SelectMany(m => new [] { m.ShiGongFangFa }.Distinct().ToArray()));
        }
    }
}
