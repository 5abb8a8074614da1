/*
 * Supplies assort rows, each a ProjAssort carrying its details, to a spreadsheet report, and adds
 * one column per distinct detail code. The constructor hooks template initialisation so that, when
 * the print environment has a mark, the template is expanded with the columns from DynamicCol, and
 * each generated cell gets an Each placeholder. GetDetailFiledValue later resolves those
 * placeholders against each row's Details. GetDataSource returns the assorts used by inventory, or
 * with the DataFromInv option one copy per inventory detail that references an assort.
 */
using AlriVik.Infrastucture.Utility;
using DevExpress.Spreadsheet;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using ProjAssort = ZALRIZA.AppBase.Model.Report.ProjAssort;
using ProjAssortDetail = ZALRIZA.AppBase.Model.Report.ProjAssortDetail;
using InvDetail = ZALRIZA.AppBase.Model.WandH.InvDetail;

namespace Module.ReportXlsx.Common.Data
{
    public class SourceAssort: SourceAssortBase
    {
        public SourceAssort( ReportAModel rb) : base(SourceItem.SourceAssort, rb)
        {
            PrintCore.OnTemplateInit += (ss, ee) =>
            {
                if (!ee.PrintCore.Envi.HasMark) return;
                EReportModfileTemplate modTemplate = new EReportModfileTemplate(ee.Doc, SheetIndex);
                modTemplate.OnSetBodyEachCell += (s, e) =>
                {
                    // For a detail with DetailCode "A01" and a field path ending in "Price" this
                    // writes {Each.A01.Price}; the doubled braces are literal braces. Without a
                    // DetailCode property the middle part is empty.
                    e.Cell.Value = $"{{Each.{e.data.GetType().GetProperty("DetailCode")?.GetValue(e.data)}.{e.SplitEntitys.Last()}}}";
                };
                // The expanded template replaces the document the printer will fill.
                ee.Doc = modTemplate.ModfileTemplate(DynamicCol);
            };
        }

        public override IEnumerable<FieldEnity> FieldEnitys
        {
            get
            {
                // Fields from ProjAssort's properties come first, then an Each group of six
                // per-detail fields with Chinese captions.
                IEnumerable<FieldEnity> dbF = ReportSourceManater.creat_by_modelProperties(typeof(ProjAssort), Name);
                List<FieldEnity> each = FieldEnityExtensions.Create("Each", "预算材料")
                .AppentChild("Name", "名称", true)
                .AppentChild("Unit", "单位", true)
                .AppentChild("SubAmount", "数量", true)
                .AppentChild("Price", "单价", true)
                .AppentChild("SubPrice", "合计", true)
                .AppentChild("SubLimitPrice", "限价", true)
                .ToList();
                return dbF.Concat(each);
            }
        }

        /// <summary>
        /// 动态列列表方法
        /// </summary>
        public Dictionary<string,IEnumerable<object>> DynamicCol
        {
            get
            {
                // Goes through GetDataSource, so the columns follow the same DataFromInv choice as
                // the rows.
                string[] ifFilter = GetDataSource().Cast<ProjAssort>().Select(m => m.ID).ToArray();

                var res = new Dictionary<string, IEnumerable<object>>();
                // Grouping by DetailCode and taking the first of each group yields one column per
                // distinct code across all selected assorts, even when several assorts share a
                // code.
                var data = from item in dbCache.Items<ZALRIZA.AppBase.Model.WandH.ProjAssortDetail>(m=>ifFilter.Contains(m.ASS_Assort_ID)).GroupBy(m=>m.DetailCode)
                       select Mapper.Map<ProjAssortDetail>(item.FirstOrDefault());
                // All dynamic columns sit under a single empty key.
                res[""] = data.OrderBy(m=>m.DetailCode);
                return res;
            }
        }
        
        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<object> GetDataSource()
        {
            // The inventory-based branch runs only when the DataFromInv option can be read and is
            // true.
            if (ReportBody.PropBag<PropertyBag>().TryPVFormat<ProjAssortOption, bool>("DataFromInv", out var fromInv) && fromInv)//尝试匹配明细数据
            {
                var jumpSourceRefBag = GetUsedProjAssort();

                IEnumerable<string> pa_codes = dbCache.Items<ZALRIZA.AppBase.Model.WandH.ProjAssort>().Select(m => m.ID);
                // Chains InvDetail to InvFound to InvFoundItem and keeps pairs of inventory name
                // and detail code whose code is an assort ID.
                var data = from f in dbCache.Items<InvDetail>()
                           join b in dbCache.Items<InvFound>() on f.ID equals b.INV_Detail_ID
                           select (f, b) into a
                           join c in dbCache.Items<InvFoundItem>() on a.b.ID equals c.INV_Found_ID
                           select (a, c) into a
                           where pa_codes.Contains(a.c.DetailCode)
                           select (a.a.f.Name, a.c.DetailCode)
                    ;

                // An assort matched by three inventory rows yields three clones, each with its own
                // InvName. An assort with no match is dropped. Cloning leaves the shared assort
                // objects unchanged.
                var res = from f in jumpSourceRefBag
                           join b in data on f.ID equals b.DetailCode
                           select (f, b) into a
                           let c = a.f.Clone()
                           let n = c.InvName = a.b.Name
                           select c
                    ;
                // Materialising runs the InvName assignments once and lets the renumbering stick.
                var resList = res.ToList();
                // ODR becomes 1..n in list order.
                resList.ForEach(m => m.ODR = resList.IndexOf(m) + 1);
                return resList;
            }
            return GetUsedProjAssort();
        }

        /// <summary>
        /// For SplitEntity ["Each","A01","Price"] this finds the detail with code A01 and reads its
        /// Price. A missing detail or property gives null, and so does any object that is not a
        /// ProjAssort. Any other path reads its last segment from the assort itself.
        /// </summary>
        public override object GetDetailFiledValue(object o, List<string> SplitEntity)
        {
            object res = null;
            if (o is ProjAssort d)
            {
                if (SplitEntity.First() == "Each")//假如是预算详单中的数据
                {
                    res = (d.Details?.FirstOrDefault(m => m.DetailCode == SplitEntity[1]));
                    res = res?.GetType().GetProperty(SplitEntity.Last())?.GetValue(res);
                }
                else
                    res = o.GetType().GetProperty(SplitEntity.Last())?.GetValue(o);
            }
            return res;
        }
    }
}
