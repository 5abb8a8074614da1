/*
 * Copies used amounts onto cached manual resources. Each Source entry's Amount is assigned to the
 * RcjManual whose ID equals the entry's Code, and unmatched manuals keep their amount.
 */
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using System.Linq;

namespace ZALRIZA.AppBase.Common.Calculate
{
    public class RcjUsedAmount
    {
        private static ProjectBase ProjectBase => ProjectBase.Instance;
        private static DbProject DbProject => ProjectBase.DbProject;
        private static DbCache dbCache => DbProject.dbCache;
        public static void RefshUsedAmount()
        {
            // The assignments run inside Select, so the trailing ToList is what forces the query
            // to execute.
            var rtn = new RcjAmountDataAllUsed();
            (from f in dbCache.Items<RcjManual>()
             join b in rtn.Source on f.ID equals b.Code
             select new { f, b }).Select(a => a.f.Amount = a.b.Amount).ToList();
        }
    }
}
