/*
 * Holds the shared context for inventory-item calculation: the project, its cache, the Fee
 * supplying the modifiers, and the current item. CalculateItem reads Fee, DbCache and Item.Amount
 * from it.
 */
using System.Collections.Generic;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Common.Calculate
{
    public class CalculateInvFound
    {
        public  ProjectBase   ProjectBase=> ProjectBase.Instance;
        public DbProject dbProject => ProjectBase.DbProject;
        public DbCache DbCache => dbProject.dbCache;
        public Fee Fee { get; set; }
        public ICalItem Item { get; set; }
        public List<ICalItem> Items { get; set; }

        
    }
}
