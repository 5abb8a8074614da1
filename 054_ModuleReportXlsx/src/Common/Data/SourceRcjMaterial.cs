/*
 * Supplies the rows of the material report. It reads the cached RcjMaterial records and keeps
 * those that pass a filter string built from the report's option bag. The kept records are mapped
 * to the report model and numbered. CreateFilter turns each enabled option into one clause, and
 * GetDataSource passes the joined string to UseFilterJoin.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using DevExpress.Xpf.Core;
using DevExpress.Mvvm.Native;
using DevExpress.Spreadsheet;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils.Serializing;

using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.FrameCore;


using ZALRIZA.AppBase.Common;
using DevExpress.XtraPrinting;
using ZALRIZA.AppBase.Common.Calculate;
using AlriVik.Infrastucture;
using AutoMapper;
using RcjMachineDetail = ZALRIZA.AppBase.Model.WandH.RcjMachineDetail;
using ProjAssortDetail = ZALRIZA.AppBase.Model.WandH.ProjAssortDetail;


namespace Module.ReportXlsx.Common.Data
{
    public class SourceRcjMaterial : EReport
    {
        public SourceRcjMaterial(ReportAModel rb) : base(SourceItem.RcjMaterial, rb) { }

        public override IEnumerable<FieldEnity> FieldEnitys =>
            ReportSourceManater.creat_by_modelProperties(typeof(ZALRIZA.AppBase.Model.Report.RcjMaterial), Name, false);

        public override IEnumerable<object> GetDataSource()
        {
            var filter = CreateFilter();
            var source = Mapper.Map<List<ZALRIZA.AppBase.Model.Report.RcjMaterial>>(dbCache
                .Items<ZALRIZA.AppBase.Model.WandH.RcjMaterial>()
                .UseFilterJoin(filter));
            source.ForEach(m =>
            {
                // ODR is the 1-based position in the mapped list, so the third row gets 3.
                m.ODR = source.IndexOf(m) + 1;
            });
            return source;
        }

        public string CreateFilter() 
        {
            var FilterHandles = new List<string>();

            var bp = ReportBody.PropBag<PropertyBag>();

            // With IsUsed true, only materials whose ID appears as a DetailCode in any of the four
            // detail tables are kept. Codes that appear in several tables are concatenated without
            // being merged.
            if (bp.TryPVFormat<RcjMaterialOption, bool>("IsUsed", out var IsUsed) && IsUsed)
            {
                var InvFoundItems = dbCache.Items<InvFoundItem>().Select(m => m.DetailCode).Distinct();
                var RcjMachineDetails = dbCache.Items<RcjMachineDetail>().Select(m => m.DetailCode).Distinct();
                var ProjAssortDetails = dbCache.Items<ProjAssortDetail>().Select(m => m.DetailCode).Distinct();
                var SemFoundItems = dbCache.Items<SemFoundItem>().Select(m => m.DetailCode).Distinct();

                FilterHandles.Add(ContainsExpression.Expression(
                        ".Contains(ID)", 
                        InvFoundItems.Concat(RcjMachineDetails).Concat(ProjAssortDetails).Concat(SemFoundItems)
                    )
                );
            }

            // A missing option adds no clause, and None adds none either.
            if (bp.TryPVFormat<RcjMaterialOption, MaterialOptionFilters>("OptionFilter", out var val))
            {
                switch (val)
                {
                    case MaterialOptionFilters.None: break;
                    case MaterialOptionFilters.MasterOnly: FilterHandles.Add(" IsMainMaterial = True"); break;
                    case MaterialOptionFilters.TransmittalOnly: FilterHandles.Add(" IsMainMaterial = False"); break;
                    case MaterialOptionFilters.GiveMasterOnly: FilterHandles.Add(" MasterGive = True"); break;
                    case MaterialOptionFilters.TransmittalOnly_ButNotGiveMaster: FilterHandles.Add(" MasterGive = False"); break;
                    case MaterialOptionFilters.ExceptNotPowerMaterial:
                        // Builds a Contains clause on Name over the three listed strings.
                        FilterHandles.Add(ContainsExpression.Expression(".Contains(Name)", "电", "风", "水"));
                        break;
                }
            }

            // Empty clauses are dropped and the rest must all hold; with no option set, the result
            // is an empty string.
            return string.Join(" && ", FilterHandles.Where(m => !string.IsNullOrEmpty(m)).ToArray());
        }
    }
}
