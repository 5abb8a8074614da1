/*
 * Shared by the assort report sources, this builds the list of assorts that inventory found items
 * refer to. Each assort gets its ordered details attached, and each detail points back to its
 * assort. The result is renumbered 1..n.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using ProjAssort = ZALRIZA.AppBase.Model.Report.ProjAssort;
using ProjAssortDetail = ZALRIZA.AppBase.Model.Report.ProjAssortDetail;

namespace Module.ReportXlsx.Common.Data
{
    public abstract class SourceAssortBase : EReport
    {
        public SourceAssortBase(SourceItem entity, ReportAModel rb) : base(entity, rb)
        {
        }

        protected IEnumerable<ProjAssort> GetUsedProjAssort()
        {
            var filterCol = new List<string>();
            var filtercode = dbCache.Items<InvFoundItem>().Select(m => m.DetailCode).Distinct();
            // Keeps only assorts whose ID appears as a DetailCode among the found items.
            filterCol.Add(ContainsExpression.Expression(".Contains(ID)", filtercode));

            var assorts = Mapper.Map<List<ProjAssort>>(dbCache.Items<ZALRIZA.AppBase.Model.WandH.ProjAssort>());
            var assortDetails = Mapper.Map<List<ProjAssortDetail>>(dbCache.Items<ZALRIZA.AppBase.Model.WandH.ProjAssortDetail>());

            // The left join keeps assorts that have no details. Otherwise it gives one row per
            // detail.
            var datameta = from f in assorts
                           join b in assortDetails on f.ID equals b.ASS_Assort_ID
                           into temp
                           from g in temp.DefaultIfEmpty()
                           select new { f, temp, g }
                           ;

            // The let clauses attach the details, ordered by ODR, and set each detail's
            // back-reference. Grouping by ID then folds the repeated rows back into one assort.
            var data = from a in datameta
                       let c = a.f.Details = a.temp.OrderBy(m => m.ODR).ToList()
                       let d = a.g != null ? a.g.Assort = a.f : null
                       select a.f into m
                       group m by m.ID into m
                       select m.ToList().First()into m
                       orderby m.ODR
                       select m;

            // Empty filters are dropped and the rest are combined with &&.
            string filter = string.Join(" && ", filterCol.Where(m => !string.IsNullOrEmpty(m)).ToArray());
            var res = data.UseFilterJoin(filter).ToList();
            // The original ODR sets the order, then it is replaced by positions 1..n.
            res.ForEach(m => m.ODR = res.IndexOf(m) + 1);
            return res;
        }
    }
}
