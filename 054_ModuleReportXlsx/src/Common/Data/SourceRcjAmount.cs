/*
 * Feeds a summary report: the report source reads the chosen sum type from the report's property
 * bag and passes it to RcjAmountData, which builds rows for that category. RcjAmountData runs the
 * base initialisation for an optional invoice detail before it reads its category collections. The
 * two unpriced-material modes return rows grouped by their MMMSA text instead of a flat list. Two
 * further methods narrow that grouped result to main materials in the M group, then total their
 * amounts under names chosen by the user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using InvDetail = ZALRIZA.AppBase.Model.Report.InvDetail;

namespace Module.ReportXlsx.Common.Data
{
    /// <summary>
    /// 人材机汇总表
    /// </summary>
    public class SourceRcjAmount : EReport
    {
        IEnumerable<string> _ids_IsMainMaterial;
        /// <summary>
        /// Built on first access from the cached material records flagged as main materials, then
        /// kept as an array so later reads do not query the cache again.
        /// </summary>
        IEnumerable<string> ids_IsMainMaterial => _ids_IsMainMaterial ?? (_ids_IsMainMaterial = dbCache.Items<ZALRIZA.AppBase.Model.WandH.RcjMaterial>().Where(f => f.IsMainMaterial).Select(f => f.ID).ToArray());

        public SourceRcjAmount(ReportAModel rb) : base(SourceItem.SourceRcjAmount, rb)
        {
            // Each time the template initialises, the detail body takes the height of its first
            // part group; First() throws if the body has no part groups.
            PrintCore.OnTemplateInit += (s, e) =>
            {
                var rang= e.PrintCore.TableDetail.DetailBody.PartGroups.First().Value.RangeHeight;
                e.PrintCore.TableDetail.DetailBody.RangeHeight = rang;
            };

        }


        public override IEnumerable<object> GetDataSource()
        {
            RcjAmountOption.SumType se;
            // The sum type is read from the property bag under SumTypeEnum; the try result is
            // ignored, so se is used however the call leaves it.
            PropertyBagExtensions.TryPVFormat<RcjAmountOption, RcjAmountOption.SumType>(ReportBody.PropBag<PropertyBag>(), "SumTypeEnum", out se);
            return new RcjAmountData().GetDataSource(se);
        }

        public override IEnumerable<FieldEnity> FieldEnitys => ReportSourceManater.creat_by_modelProperties(typeof(RcjAmount), this.Name);
    }
    public class RcjAmountData : ZALRIZA.AppBase.DbCore.RcjAmountData
    {
       
        /// <summary>
        /// 导入财务信息后生成新的对象使用该方法
        /// </summary>
        public IEnumerable<object> GetDataSource(RcjAmountOption.SumType stype, InvDetail inv = null)
        {
            // Ini runs first with the optional invoice detail, before any of the category
            // collections below are read.
            base.Ini(inv);
            switch (stype)
            {
                case RcjAmountOption.SumType.设备费:
                    return getres(machine_rcj);
                case RcjAmountOption.SumType.辅材与周转材料:
                    return getres(ass_rcj);
                case RcjAmountOption.SumType.半成品:
                    return getres(semi_rcj);
                case RcjAmountOption.SumType.未计价材料:
                    // Flattens the three category groups and the invoice details into one
                    // sequence, drops codes found in any of the three id sets, and regroups by
                    // code so a code seen in several sources becomes one group.
                    var veledata1 = machine_rcj
                              .SelectMany(m => m)
                              .Concat(ass_rcj.SelectMany(m => m))
                              .Concat(semi_rcj.SelectMany(m => m))
                              .Concat(invdetails)
                              //排除不是未计价材料
                              .Where(m => !ids_RcjBasePrice.Contains(m.Code))
                              //排除辅材等以便将剩余的区分为消耗性的
                              .Where(m => !ids_ProjAssort.Contains(m.Code))
                              //排除排除半成品
                              .Where(m => !ids_SemiUnivalent.Contains(m.Code))
                              .GroupBy(m => m.Code);
                    // Unlike the single-category cases, the rows are grouped again by their MMMSA
                    // text, so callers receive IGrouping<string, ...> elements.
                    return getres(veledata1).GroupBy(m => m.MMMSA.ToString());
                case RcjAmountOption.SumType.未计价材料__消耗性材料和工作内容___2:
                    // Same merge as above but with no exclusions, so every code from all sources
                    // is kept.
                    var veledata2 = machine_rcj
                              .SelectMany(m => m)
                              .Concat(ass_rcj.SelectMany(m => m))
                              .Concat(semi_rcj.SelectMany(m => m))
                              .Concat(invdetails)
                              .GroupBy(m => m.Code);
                    return getres(veledata2).GroupBy(m => m.MMMSA.ToString());
                default:
                    // Keeps the base-price codes that the unpriced case drops, excludes only the
                    // other two id sets, and returns a flat list with no MMMSA grouping.
                    var veledata = machine_rcj
                              .SelectMany(m => m)
                              .Concat(ass_rcj.SelectMany(m => m))
                              .Concat(semi_rcj.SelectMany(m => m))
                              .Concat(invdetails)
                              //排除辅材等以便将剩余的区分为消耗性的
                              .Where(m => !ids_ProjAssort.Contains(m.Code))
                              //排除排除半成品
                              .Where(m => !ids_SemiUnivalent.Contains(m.Code))
                              .GroupBy(m => m.Code);
                    return getres(veledata);
            }
        }
        /// <summary>
        /// 查询所选出资料分析结果以外的主材料和主设备
        /// </summary>
        public IEnumerable<RcjAmount> GetDataSourceByMasterFormInv(InvDetail inv)
        {
            // Relies on the unpriced case returning groups keyed by MMMSA text; only the M group
            // is kept, then only codes marked as main materials.
            return this.GetDataSource(RcjAmountOption.SumType.未计价材料, inv)
                       .Cast<IGrouping<string, RcjAmount>>()
                       .Where(m => m.Key == MMMSA.M.ToString())
                       .SelectMany(m => m)
                       .Where(m => ids_IsMainMaterial.Contains(m.Code));
        }
        /// <summary>
        /// 用户选中后的数据集合
        /// </summary>
        public IEnumerable<RcjAmount> GetDataSourceByUserChroseMaterial(InvDetail inv, Dictionary<string, List<string>> source)
        {
            var inv_materials = GetDataSourceByMasterFormInv(inv);//按照财务核查使用资料分析表能得到的材料
            // Count() runs the query; with no materials found, the result is empty even when
            // source lists codes.
            if (inv_materials.Count() == 0)
            {
                return Enumerable.Empty<RcjAmount>();
            }
            // Each code under a dictionary key is matched to the first material with that code, or
            // null if none. Amounts are then summed per key, with null counting as 0: key A with
            // codes c1 (amount 3) and an unmatched c2 gives a row named A with Amount 3. A key
            // with an empty list yields no row.
            return source.SelectMany(f => f.Value, (f, f1) => new h<string, ZALRIZA.AppBase.Model.Report.RcjAmount>(f.Key, inv_materials.FirstOrDefault(mm => mm.Code == f1)))
                         .GroupBy(m => m.k, m1 => m1.v, (m, m1) => new ZALRIZA.AppBase.Model.Report.RcjAmount { Name = m, Amount = m1.Sum(m2 => m2?.Amount ?? 0) });
        }
    }
}
