/*
 * Builds FeeItemCols, the fee column map, from every FeeItem in the cache: items are grouped by
 * name with the first FreeBase kept, then keyed by RcjBase.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Component.EdiAdper.DataExpand
{
    public class FeeRateDIc
    {
        private DbCache dbCache;
        /// <summary>
        ///     key 为Name , Value为类型
        /// </summary>
        public Dictionary<string, string> FeeItemCols { get; private set; }

        public FeeRateDIc(DbCache dbCache)
        {
            this.dbCache = dbCache;
            var freeFormulaName = dbCache.Items<FeeItem>()
                .Select(f => new FFKV { Name = f.Name, FreeBase = f.FreeBase })
                .GroupBy(m => m.Name)
                .Select(m => new FFKV { Name = m.Key, FreeBase = m.First().FreeBase })
                .ToList();

            // The key is the RcjBase code and the value is the name. If two names give the same
            // code, the first name is kept.
            FeeItemCols = freeFormulaName.GroupBy(k => RcjBase(k)).ToDictionary(g => g.Key, g => g.First().Name.ToString());
        }

        public string RcjBase(FFKV fbase)
        {
            // In effect a FreeBase equal to 除外直接工程费 yields the row's name and any other value
            // within int range yields its number as text, since both remaining branches print the
            // same integer.
            var base_enum_ok = System.Enum.IsDefined(typeof(GljType), (int)fbase.FreeBase);
            if (base_enum_ok)
            {
                var show = (GljType)(int)fbase.FreeBase;
                if (show == GljType.除外直接工程费) return fbase.Name;
                else return ((int)show).ToString();
            }
            else
                return fbase.FreeBase.ToString();
        }

        public string RcjBase(FeeFormula fbase)
        {
            var show = (GljType)(int)fbase.FreeBase;
            // Here the IsGljType flag, not Enum.IsDefined, decides whether the 除外直接工程费 check
            // applies.
            if (fbase.IsGljType)
            {
                if (show == GljType.除外直接工程费) return fbase.Name;
                else return ((int)show).ToString();
            }
            else
                return fbase.FreeBase.ToString();
        }

        public class FFKV
        {
            public string Name { get; set; }
            public long FreeBase { get; set; }
        }
    }
}
