/*
 * Gathers resource amounts from the inherited machine, assort and semi collections plus
 * invdetails, merges entries that share a Code through getres and orders the result by MMMSA.
 * Source leaves out codes listed in ids_ProjAssort and ids_SemiUnivalent, while SourceAll keeps
 * them.
 */
namespace ZALRIZA.AppBase.DbCore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZALRIZA.AppBase.Common;
    using ZALRIZA.AppBase.Common.Cache;
    using ZALRIZA.AppBase.Model.Report;
    using ZALRIZA.AppBase.Model.WandH;
    /// <summary>
    /// 于专业相关的机械和材料，和规费措施等无关
    /// </summary>
    public class RcjAmountDataAllUsed : RcjAmountData
    {
        /// <summary>
        /// Ini(null) runs in the constructor, so Ini has already run before either property is
        /// read.
        /// </summary>
        public RcjAmountDataAllUsed() { Ini(null); }
        
        /// <summary>
        /// 按大类分组（人材机）机械表格显示项目
        /// </summary>
        public IEnumerable<RcjAmount> Source
        {
            get
            {
                // Rebuilt on every read; the nested groups are flattened before grouping, so one
                // Code that appears in several sources becomes a single group.
                var concat = machine_rcj.SelectMany(m => m)
                    .Concat(ass_rcj.SelectMany(m => m))
                    .Concat(semi_rcj.SelectMany(m => m))
                    .Concat(invdetails)
                    .Where(m => !ids_ProjAssort.Contains(m.Code))
                    .Where(m => !ids_SemiUnivalent.Contains(m.Code))
                    .GroupBy(m=>m.Code);

                return getres(concat).OrderBy(m=>m.MMMSA);
            }
        }

        /// <summary>
        /// 包括不参与计算的资源
        /// </summary>
        public IEnumerable<RcjAmount> SourceAll
        {
            get
            {
                var concat = machine_rcj.SelectMany(m => m)
                    .Concat(ass_rcj.SelectMany(m => m))
                    .Concat(semi_rcj.SelectMany(m => m))
                    .Concat(invdetails)
                    .GroupBy(m => m.Code);

                return getres(concat).OrderBy(m => m.MMMSA);
            }
        }

    }
}
