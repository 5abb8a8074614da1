/*
 * Builds a machine report from cached rows: machines and their details are mapped with AutoMapper,
 * joined so each machine carries its ordered details and two summed prices, filtered by a dynamic
 * LINQ string from CreateFilter, and renumbered. When the template initialises, distinct details
 * keyed by DetailCode become the column sources for the Each.YLF (PriceType 1) and Each.ELF
 * (PriceType 2) blocks, with DynamicCol as the fallback. Each body cell is rewritten to an
 * {Each.<DetailCode>.<field>} placeholder, which GetDetailFiledValue later resolves per machine.
 * When printing ends, formulas are cleared across every body row that was written.
 */
using AutoMapper;
using DevExpress.Mvvm.Native;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using RcjMachine = ZALRIZA.AppBase.Model.Report.RcjMachine;
using RcjMachineDetail = ZALRIZA.AppBase.Model.Report.RcjMachineDetail;
using RcjDayWork = ZALRIZA.AppBase.Model.WandH.RcjDayWork;
using ProjAssortDetail = ZALRIZA.AppBase.Model.WandH.ProjAssortDetail;
using SemFoundItem = ZALRIZA.AppBase.Model.SemFoundItem;
using System.Linq.Dynamic.Core;

namespace Module.ReportXlsx.Common.Data
{
    public class SourceRcjMachine : EReport
    {
        public SourceRcjMachine(ReportAModel rb) : base(SourceItem.RcjMachine, rb)
        {

            PrintCore.OnTemplateInit += (s, e) =>
            {

                Dictionary<string, IEnumerable<object>> dicDatasource = new Dictionary<string, IEnumerable<object>>();
                EReportModfileTemplate template = new EReportModfileTemplate(Doc, SheetIndex);
                if (!template.Envi.HasMark) return;
                if (template.BodyEachFiledCell.Any(m => m.Text.Contains("Each")))
                {

                    #region 机械一类明细
                    if (template.BodyEachFiledCell.Any(m => m.Text.Contains("Each.YLF")))
                    {
                        // GetDataSource runs the whole query and filter again here. Details from
                        // different machines collapse by DetailCode and the first is kept, so two
                        // machines that both use code M01 yield a single M01 column.
                        var temp = GetDataSource().Cast<RcjMachine>().SelectMany(m => m.Details).Where(m => m.PriceType == 1).GroupBy(m => m.DetailCode).Select(item =>
                        {
                            var firstDetail = item.FirstOrDefault();
                            return Mapper.Map<RcjMachineDetail>(firstDetail);
                        });
                        // Key "0" holds the YLF columns and key "1" the ELF columns. Each is
                        // sorted by DetailCode so the column order is stable.
                        dicDatasource["0"] = temp.OrderBy(m => m.DetailCode);
                    }
                    #endregion

                    #region 机械二类明细
                    if (template.BodyEachFiledCell.Any(m => m.Text.Contains("Each.ELF")))
                    {

                        var temp = GetDataSource().Cast<RcjMachine>().SelectMany(m => m.Details).Where(m => m.PriceType == 2).GroupBy(m => m.DetailCode).Select(item =>
                        {
                            var firstDetail = item.FirstOrDefault();
                            return Mapper.Map<RcjMachineDetail>(firstDetail);
                        });
                        dicDatasource["1"] = temp.OrderBy(m => m.DetailCode);
                    }
                    #endregion

                    // The fallback applies only when "Each" cells exist but neither the YLF nor
                    // the ELF block matched. DynamicCol takes every cached detail, ignoring
                    // PriceType and the filter. With no Each cells at all, an empty dictionary is
                    // passed on.
                    if (dicDatasource.Count == 0)
                    {
                        dicDatasource = DynamicCol;
                    }
                }

                template.OnSetBodyEachCell += (ss, ee) =>
                {
                    // A detail with DetailCode "M01" under the field "Price" produces
                    // "{Each.M01.Price}". If the item has no DetailCode property, the code segment
                    // is left blank.
                    ee.Cell.Value = $"{{Each.{ee.data.GetType().GetProperty("DetailCode")?.GetValue(ee.data)}.{ee.SplitEntitys.Last()}}}";
                };
                e.Doc = template.ModfileTemplate(dicDatasource);
            };
            PrintCore.OnPrintEnd += (s, e) =>
            {

                #region 打印结束时,将索引与值为空的清除
                // Recorded body cells are grouped by row, and each row is cleared from column 1 to
                // the column of the last recorded cell in that group.
                e.PrintCore.RecordWriteCells
                .Values.Where(m => m.WritePart != null && m.WritePart.PPart == PPart.Body).GroupBy(m => m.Row).ForEach(item =>
                {
                    e.PrintCore.ExcelSheetDest.Cells[item.Key, 1, item.Key, item.Last().Column].ToList().ForEach(mm => mm.Formula = "");
                });
                #endregion

            };

        }

        public override IEnumerable<FieldEnity> FieldEnitys
        {
            get
            {
                var Header = ReportSourceManater.creat_by_modelProperties(typeof(RcjMachine), Name, false);
                var YLF = FieldEnityExtensions.Create("Each.YLF", "机械一类明细", null, false, false).AppentChild("Name", "名称").AppentChild("Unit", "单位").AppentChild("SubAmount", "数量").AppentChild("Price", "单价").AppentChild("SubPrice", "合计");
                var ELF = FieldEnityExtensions.Create("Each.ELF", "机械二类明细", null, false, false).AppentChild("Name", "名称").AppentChild("Unit", "单位").AppentChild("SubAmount", "数量").AppentChild("Price", "单价").AppentChild("SubPrice", "合计");
                var Bottom = FieldEnityExtensions.Create("Each", "投标人应计算的费用", null, false, false).AppentChild("Name", "名称").AppentChild("Unit", "单位").AppentChild("SubAmount", "数量").AppentChild("Price", "单价").AppentChild("SubPrice", "合计");
                // The Bottom group is re-parented under the first header entity rather than
                // standing at top level.
                Bottom.First().PID = Header.First().ID;
                return Header.Concat(YLF).Concat(ELF).Concat(Bottom);
            }
        }
        public override IEnumerable<object> GetDataSource()
        {

            var models = Mapper.Map<List<RcjMachine>>(dbCache.Items<ZALRIZA.AppBase.Model.WandH.RcjMachine>());
            var modelDetails = Mapper.Map<List<RcjMachineDetail>>(dbCache.Items<ZALRIZA.AppBase.Model.WandH.RcjMachineDetail>());
            // The group join with DefaultIfEmpty yields one row per detail, or one row for a
            // machine without details. The GroupBy on ID then keeps a single copy. The let clauses
            // work by side effect: they assign Details in ODR order, set each detail's Machine
            // back-reference, and sum SubPrice into RgPrice (MMMSA.MMMS rows) and MaPrice (MMMSA.E
            // rows).
            var datasource = (from f in models
                              join b in modelDetails on f.ID equals b.RCJ_Machine_ID into temp
                              from g in temp.DefaultIfEmpty()
                              let details = f.Details = temp.OrderBy(m => m.ODR).ToList()
                              let machine = g != null ? (g.Machine = f) : null
                              let rgPrice = f.RgPrice = details.Where(m => m.DetailCode.GetRowMMMSA() == MMMSA.MMMS).Sum(m => m.SubPrice)
                              let maPrice = f.MaPrice = details.Where(m => m.DetailCode.GetRowMMMSA() == MMMSA.E).Sum(m => m.SubPrice)
                              select f).GroupBy(m => m.ID).Select(m => m.ToList().First()).OrderBy(m => m.ODR);
            PropertyBag pb = this.ReportBody.PropBag<PropertyBag>();
            var expr = this.CreateFilter(pb);
            // With a filter, the result is re-sorted by ID. Without one, it keeps the ODR order
            // from the query.
            var machines = string.IsNullOrEmpty(expr) ? datasource.Cast<RcjMachine>().ToList() : datasource.AsQueryable().Where(expr).Cast<RcjMachine>().OrderBy(m => m.ID).ToList();
            // ODR is overwritten with the 1-based position in the final list, so three filtered
            // machines become 1, 2 and 3.
            machines.ForEach(m => m.ODR = machines.IndexOf(m) + 1);
            return machines;
        }

        public string CreateFilter(PropertyBag pb)
        {

            List<string> reluct = new List<string>();
            // These are the IDs of the day-work rows. They are excluded in the else branch and
            // appended when IsMachineDayWork is set.
            var daywrok = dbCache.Items<RcjDayWork>().Select(m => m.ID).Distinct();
            //包含机械工作内容定额之外做排除处理
            if (pb.TryPVFormat<RcjMachineOption, bool>("IsUsed", out bool value) & value)
            {
                //使用了业务数据处理
                var foundItemIDS = dbCache.Items<InvFoundItem>().Select(m => m.DetailCode).Distinct();
                // When IsUsed is set, the list gathers DetailCode values from four tables.
                // Duplicates across tables are kept because Distinct is applied per table only.
                var assortIDS = dbCache.Items<ProjAssortDetail>().Select(m => m.DetailCode).Distinct();
                var semFoundItemIDS = dbCache.Items<SemFoundItem>().Select(m => m.DetailCode).Distinct();
                var dfsmachineIDS = dbCache.Items<DfsMachine>().Select(m => m.DetailCode).Distinct();
                reluct = foundItemIDS.Concat(assortIDS).Concat(semFoundItemIDS).Concat(dfsmachineIDS).ToList();
            }
            else
            {
                // Otherwise, the list holds the machine IDs that do not appear among the day-work
                // IDs.
                reluct = dbCache.Items<ZALRIZA.AppBase.Model.WandH.RcjMachine>().Where(m => !daywrok.ToArray().Contains(m.ID)).Select(m => m.ID).Distinct().ToList();
            }


            // Both checks use a non-short-circuit &, so TryPVFormat always runs and assigns the
            // flag before it is tested.
            bool IsMachineDayWork;
            //包含机械工作内容定额
            if (pb.TryPVFormat<RcjMachineOption, bool>("IsMachineDayWork", out IsMachineDayWork) & IsMachineDayWork)
            {
                reluct = reluct.Concat(daywrok).ToList();
            }

            // An empty list produces no ID clause, so this part places no restriction on the data.
            var TempSgfa = reluct.Count == 0 ? "" : ContainsExpression.Expression(".Contains(ID)", reluct);
            var exprs = pb.PVFormats().Select(m => m.GetFilter);
            // Clauses are joined with "&&" after empty ones are dropped. If every clause is empty
            // the result is "", and GetDataSource then skips the Where entirely.
            return string.Join("&&", new string[] { TempSgfa }.Concat(exprs).Where(m => !string.IsNullOrEmpty(m)).ToArray());
        }
        public Dictionary<string, IEnumerable<object>> DynamicCol
        {
            get
            {
                Dictionary<string, IEnumerable<object>> dicDatasource = new Dictionary<string, IEnumerable<object>>();
                var dynamics = dbCache.Items<ZALRIZA.AppBase.Model.WandH.RcjMachineDetail>()

                  .GroupBy(m => m.DetailCode)

                  .Select(item =>
                  {
                      var firstDetail = item.FirstOrDefault();
                      return Mapper.Map<RcjMachineDetail>(firstDetail);
                  });
                // Under the key "", every cached detail appears once per DetailCode, without
                // mapping through GetDataSource or its filter.
                dicDatasource[""] = dynamics.OrderBy(m => m.DetailCode);
                return dicDatasource;
            }
        }
        public override PropertyBag InitProperties()
        {
            PropertyBag propertyBag = base.InitProperties();
            propertyBag.AttachDataSourceName(SourceItem.RcjMachine).AttachProjectX(ZALRIZA.AppBase.Component.Excel.ReportTypeEnum.Content);
            // Stores the bag on ReportBody so that GetDataSource can read it back through PropBag
            // when building the filter.
            this.ReportBody.SetPropBag<PropertyBag>(propertyBag);
            return propertyBag;
        }

        public override object GetDetailFiledValue(object o, List<string> SplitEntity)
        {
            object value = null;

            if (o is RcjMachine temp)
            {

                if (SplitEntity.First() == "Each")
                {
                    // For ["Each","M01","Price"], the code looks up the machine's detail whose
                    // DetailCode is M01 and reads its Price. A missing detail or property gives
                    // null, and any object that is not an RcjMachine also returns null.
                    value = temp.Details?.FirstOrDefault(m => m.DetailCode == SplitEntity[1]);
                    value = value?.GetType().GetProperty(SplitEntity.Last())?.GetValue(value);
                }
                else
                {
                    value = o.GetType().GetProperty(SplitEntity.Last())?.GetValue(o);
                }
            }

            return value;
        }
    }
}
