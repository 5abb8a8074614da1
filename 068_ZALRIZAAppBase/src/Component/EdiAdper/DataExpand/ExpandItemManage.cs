/*
 * ExpandItemManage serves read-only views over the current project's cached tables and wraps each
 * row in an AdperExpandItemBase subclass for the adapter layer. Every property queries dbCache
 * again on each access through the ProjectBase singleton, so callers get current data. Some views
 * derive data rather than copy it: day-work totals by type, fees with extra named fields, and
 * materials, machines or assorts that are actually used. The Expand classes at the end only hand
 * their entity to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common;

namespace ZALRIZA.AppBase.Component.EdiAdper.DataExpand
{
    public class ExpandItemManage
    {
        protected static DbProject dbProject => ProjectBase.Instance.DbProject;
        protected DbCache dbCache => dbProject.dbCache;

        #region 定额数据
        public IEnumerable<RcjDayWorkExpand> RcjDayWorks =>
            dbCache.Items<RcjDayWork>().Select(m => new RcjDayWorkExpand(m));

        /// <summary>
        /// Builds one synthetic RcjDayWork per GljType, in ascending type order, named after the
        /// type, with Price and SubPrice summed over that type's items; for example, two items of
        /// one type priced 10 and 5 give a single row priced 15.
        /// </summary>
        public IEnumerable<RcjDayWorkExpand> RcjDayWorkGroups =>
             dbCache.Items<RcjDayWork>().OrderBy(m => m.GljType).GroupBy(m => m.GljType).Select((m) =>
             new RcjDayWorkExpand(new RcjDayWork()
             {
                 Name = m.Key.ToString(),
                 GljType = m.Key,
                 Price = m.Sum(m1 => m1.Price),
                 SubPrice = m.Sum(m1 => m1.SubPrice)
             }));

        public IEnumerable<InvDetailExpand> InvDetails =>
            dbCache.Items<InvDetail>().Select(m => new InvDetailExpand(m));

        public IEnumerable<InvFoundExpand> InvFounds =>
            dbCache.Items<InvFound>().Select(m => new InvFoundExpand(m));

        public IEnumerable<InvFoundItemExpand> InvFoundItems =>
            dbCache.Items<InvFoundItem>().Select(m => new InvFoundItemExpand(m));

        public IEnumerable<FeeExpand> Fees
        {
            get
            {
                // The fees are put into a list so that the indexer writes below land on the same
                // FeeExpand objects that are returned; re-enumerating a lazy Select would build
                // new wrappers without those fields.
                var models = dbCache.Items<Fee>().Select(m => new FeeExpand(m)).ToList();
                for (int i = 0; i < models.Count(); i++)
                {
                    var fee = models.ElementAt(i);
                    fee["标识"] = fee.Value.DIC_Code;
                    // 序号 is the one-based position in cache order, so the first fee gets 1.
                    fee["序号"] = i + 1;
                    // Each fee template, in ODR order, adds a field named after the template that
                    // holds the Ratio of this fee's FeeItem whose FreeBase equals the template's
                    // DIC_Code. It holds 0 when there is no such item. long.Parse throws if a
                    // DIC_Code is not an integer.
                    dbCache.Items<FeeTemplateMid>()
                    .OrderBy(f => f.ODR)
                    .ToList()
                    .ForEach(f =>
                    {
                        var fi = dbCache.Items<FeeItem>().FirstOrDefault(m => m.Fee_ID == fee.Value.ID && m.FreeBase == long.Parse(f.DIC_Code));
                        fee[f.Name] = fi?.Ratio ?? 0;
                    });
                }

                return models;
            }
        }

        public IEnumerable<RcjMachineExpand> RcjMachines =>
            dbCache.Items<RcjMachine>().Select(m => new RcjMachineExpand(m));

        public IEnumerable<RcjMachineDetailExpand> RcjMachineDetails =>
            dbCache.Items<RcjMachineDetail>().Select(m => new RcjMachineDetailExpand(m));

        public IEnumerable<RcjMaterialExpand> RcjMaterials =>
            dbCache.Items<RcjMaterial>().Select(m => new RcjMaterialExpand(m));

        /// <summary>
        /// The left join followed by the null filter keeps only materials whose ID matches a used
        /// record's Code. The let clause writes the used Amount onto the cached RcjMaterial itself
        /// during enumeration, so the cache entity changes each time this view is read.
        /// </summary>
        public IEnumerable<RcjMaterialExpand> UsedRcjMaterials =>
           (from f in new RcjAmountDataAllUsed().Source.ToList()
            join b in dbCache.Items<RcjMaterial>()
            on f.Code equals b.ID
            into tmp
            from ff in tmp.DefaultIfEmpty()
            where ff != null
            let amount = ff != null ? (ff.Amount = f.Amount) : 0
            select ff
            ).Select(m => new RcjMaterialExpand(m));

        /// <summary>
        /// Same join as for materials: it keeps only matched machines and copies each used Amount
        /// onto the cached RcjMachine entity during enumeration.
        /// </summary>
        public IEnumerable<RcjMachineExpand> UsedRcjRcjMachines =>
            (from f in new RcjAmountDataAllUsed().Source.ToList()
             join b in dbCache.Items<RcjMachine>()
             on f.Code equals b.ID
             into tmp
             from ff in tmp.DefaultIfEmpty()
             where ff != null
             let amount = ff != null ? (ff.Amount = f.Amount) : 0
             select ff
            ).Select(m => new RcjMachineExpand(m));

        public IEnumerable<ProjAssortExpand> ProjAssorts =>
            dbCache.Items<ProjAssort>().Select(m => new ProjAssortExpand(m));

        public IEnumerable<ProjAssortDetailExpand> ProjAssortDetails =>
            dbCache.Items<ProjAssortDetail>().Select(m => new ProjAssortDetailExpand(m));

        public IEnumerable<ProjAssortExpand> UsedProjAssorts
        {
            get
            {
                // An assort counts as used when its ID appears as the DetailCode of any
                // InvFoundItem. The distinct codes are collected once per access into an array.
                var inv = dbCache.Items<InvFoundItem>().Select(m => m.DetailCode).Distinct().ToArray();

                return ProjAssorts.Where(m => inv.Contains(m.Value.ID));
            }
        }
        #endregion
    }


    public class RcjDayWorkExpand : AdperExpandItemBase<RcjDayWork>
    {
        public RcjDayWorkExpand(RcjDayWork data) : base(data)
        {
        }
    }

    public class FeeExpand : AdperExpandItemBase<Fee>
    {
        public FeeExpand(Fee data) : base(data)
        {
        }
    }


    public class InvFoundExpand : AdperExpandItemBase<InvFound>
    {
        public InvFoundExpand(InvFound data) : base(data)
        {
        }
    }


    public class InvFoundItemExpand : AdperExpandItemBase<InvFoundItem>
    {
        public InvFoundItemExpand(InvFoundItem data) : base(data)
        {
        }
    }

    public class RcjMachineExpand : AdperExpandItemBase<RcjMachine>
    {
        public RcjMachineExpand(RcjMachine data) : base(data)
        {
        }
    }

    public class RcjMaterialExpand : AdperExpandItemBase<RcjMaterial>
    {
        public RcjMaterialExpand(RcjMaterial data) : base(data)
        {
        }
    }

    public class RcjMachineDetailExpand : AdperExpandItemBase<RcjMachineDetail>
    {
        public RcjMachineDetailExpand(RcjMachineDetail data) : base(data)
        {
        }
    }

    public class ProjAssortExpand : AdperExpandItemBase<ProjAssort>
    {
        public ProjAssortExpand(ProjAssort data) : base(data)
        {
        }
    }


    public class ProjAssortDetailExpand : AdperExpandItemBase<ProjAssortDetail>
    {
        public ProjAssortDetailExpand(ProjAssortDetail data) : base(data)
        {
        }
    }


}
