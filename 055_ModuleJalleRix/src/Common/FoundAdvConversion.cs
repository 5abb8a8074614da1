/*
 * Works out how a chosen foundation ration converts into this project. Analysis wraps the ration
 * from the given arguments into FoundAdvConversionData objects and then picks a fee code for it.
 * FoundAdvConversionData keeps a working clone of the ration with Number set to 1, an untouched
 * clone, the ration's detail rows, and those rows grouped by team. The sign properties read
 * UChrose, so they hold only after Analysis has set it, which it does before calling
 * AnalysisFeeCode. When neither the given code nor the 安装 rules settle the fee, AnalysisFeeCode
 * falls back to fuzzy name matching against the fee list.
 */
using AlriVik.Infrastucture.Utility;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Component.FoundAdv;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture;
using SimMetrics.Net;

namespace Module.JalleRix.Common
{
    public class FoundAdvConversion
    {
        readonly IUnityContainer Container;
        public IEnumerable<Fee> Fees { get; }

        public UFoundationTreeUnionRation UTD => this.UChrose.OriginRation;

        public string NumberSort { get => this.UChrose.Ration.NumberSort; }

        /// <summary>
        /// True for any unit containing "%" anywhere. IsItmesHasPercentSign instead needs a detail
        /// unit exactly equal to "%".
        /// </summary>
        public bool IsPercentSign { get => this.UChrose.Ration.Unit != null && this.UChrose.Ration.Unit.Contains("%"); }
        public bool Is系统Sign { get => this.UChrose.Ration.Unit != null && this.UChrose.Ration.Unit.Contains("系统"); }

        public bool IsItmesHasPercentSign => this.UChrose.Details.Any(m => m.Unit != null && m.Unit.Equals("%"));
        public bool HaveNumberSort => !string.IsNullOrEmpty(this.NumberSort);
        public bool HaveTeam => this.UChrose.Teams.Count() > 0;

        /// <summary>
        /// True when the ration's source base, compared by DbFillName, differs from the project's
        /// configured foundation database name.
        /// </summary>
        public bool BorrowFound => this.UChrose.AdvArgs.Dbase.DbFillName != ProjectBase.Instance.DbProject.PConfig.FoundationDBName.ToString();

        public FoundAdvConversion(IUnityContainer Container)
        {
            this.Container = Container;
            Fees = DbCache.Instance.Items<Fee>();
        }

        public FoundAdvConversionData UChrose { get; private set; }
        /// <summary>
        /// Lists only the assigned data sets. Analysis sets IrminA, and IrminB stays null unless a
        /// caller sets it.
        /// </summary>
        public IEnumerable<FoundAdvConversionData> ConversionDatas => new List<FoundAdvConversionData>() { IrminA, IrminB }.Where(m => m != null);
        public FoundAdvConversionData IrminA { get; set; }
        public FoundAdvConversionData IrminB { get; set; }
        public string FeeCode { get; set; }
        public FoundAdvChroseArgs AdvArgs { get; private set; }

        public void Analysis(FoundAdvChroseArgs fargs, string feeCode = null)
        {
            // A null argument leaves all earlier state in place.
            if (fargs == null)
                return;

            AdvArgs = fargs;
            // UChrose and IrminA come from separate Factor calls, so they are distinct objects
            // with their own clones and Keys.
            UChrose = fargs.Data.Factor(fargs);
            IrminA = fargs.Data.Factor(fargs);
            FeeCode = AnalysisFeeCode(feeCode, fargs.ParentItems);

        }
        public string AnalysisFeeCode(string feeCode, IEnumerable<UFoundationTreeUnionRation> _parentItems)
        {

            var name = _parentItems.Select(m => m.Name);
            // Joins the parent names with spaces and removes "工程"; for example, parents "A工程" and
            // "B" give "A B".
            var name_jon = string.Join(" ", name).Replace("工程", "");


            // A code that names an existing fee takes precedence over every rule below.
            if (DbProject.TryGetFee(feeCode, out var f1))
            {
                return feeCode;
            }

            // The three 安装 rules can each overwrite the code an earlier rule set. They all pick
            // the first fee whose name contains 安装 and leave the code null if no such fee exists.
            if (this.IsPercentSign)
            {
                feeCode = this.Fees.FirstOrDefault(m => m.Name.Contains("安装"))?.DIC_Code;
            }

            if (Is系统Sign && IsItmesHasPercentSign)
            {
                feeCode = this.Fees.FirstOrDefault(m => m.Name.Contains("安装"))?.DIC_Code;
            }

            if (name_jon.Contains("安装"))
            {
                feeCode = this.Fees.FirstOrDefault(m => m.Name.Contains("安装"))?.DIC_Code;
            }

            // A passed-in code that is not a known fee is still returned here unchanged if no 安装
            // rule replaced it. For example, an unknown "X" with no rule firing gives "X".
            if (!string.IsNullOrEmpty(feeCode))
            {
                return feeCode;
            }

            // Scores every fee name (with "工程" removed) against the joined parent names using
            // Smith-Waterman-Gotoh. OrderBy sorts ascending and LastOrDefault takes the highest;
            // because the sort is stable, a tie goes to the later fee. With no fees the result is
            // null.
            var max = Fees.Select(m => new { K = m, V = new SimMetrics.Net.Metric.SmithWatermanGotoh().GetSimilarity(name_jon, m.Name.Replace("工程", "")) }).OrderBy(m => m.V).LastOrDefault()?.K;

            return max?.DIC_Code;
        }
    }

    public class FoundAdvConversionData
    {
        public List<UFoundationTreeRationDetail> Details { get; set; } = new List<UFoundationTreeRationDetail>();
        public readonly List<UFoundationTreeRationDetail> OriginDetails;
        public readonly UFoundationTreeUnionRation OriginRation;
        private Dictionary<string, IEnumerable<UFoundationTreeRationDetail>> _Teams;
        public Dictionary<string, IEnumerable<UFoundationTreeRationDetail>> Teams;

        public FoundAdvConversionData(UFoundationTreeUnionRation Ration, FoundAdvChroseArgs fargs)
        {
            AdvArgs = fargs;
            // Ration is the working copy with Number forced to 1, while OriginRation keeps the
            // original values.
            this.Ration = Ration.Clone();
            this.OriginRation = Ration.Clone();
            this.Ration.Number = 1;
            // Takes only the details whose RationCode matches this ration's UCode. Details is a
            // second list over the same items, so adding or removing there leaves OriginDetails
            // intact.
            this.OriginDetails = fargs.OneParentChildDetails.Where(m => m.RationCode == Ration.UCode).ToList();
            this.Details = OriginDetails.ToList();
            // Groups the details that also have FoundationTreeRationUCode equal to UCode and a
            // non-empty Team into a dictionary keyed by team name.
            this.Teams = _Teams ?? (_Teams = OriginDetails.Where(f => f.FoundationTreeRationUCode == Ration.UCode && f.Team != null && f.Team != "").GroupBy(f => f.Team).Select(g => new
            {
                k = g.Key,
                v = g.Select(m => m)
            }).ToDictionary(m => m.k, m1 => m1.v));
        }
        public string Key { get; set; }
        public UFoundationTreeUnionRation Ration { get; set; }

        public FoundAdvChroseArgs AdvArgs { get; private set; }
    }
    public static class FoundAdvConversionDataFactor
    {
        public static FoundAdvConversionData Factor(this UFoundationTreeUnionRation utur, FoundAdvChroseArgs args)
        {
            // Key is assigned from GenerateCode.GuidMumber after the constructor has run.
            return new FoundAdvConversionData(utur, args)
            {
                Key = GenerateCode.GuidMumber,
            };
        }
    }

}
