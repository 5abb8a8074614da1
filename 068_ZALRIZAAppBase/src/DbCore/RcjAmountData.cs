/*
 * Builds resource quantity rows (RcjAmount) from the cached project data. Ini joins found items to
 * their founds and inventory details, computes each item's total quantity and keeps the rows in
 * invdetails. The machine, semi and assort properties join their own detail tables against those
 * rows by code and group the results by detail code. getres then collapses each group into one
 * numbered, priced row. Ini must run before any grouped property is enumerated, because they read
 * invdetails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model.WandH;
using DevExpress.Mvvm.Native;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using SemiUnivalent = ZALRIZA.AppBase.Model.SemiUnivalent;
using ProjAssort = ZALRIZA.AppBase.Model.WandH.ProjAssort;
using ProjAssortDetail = ZALRIZA.AppBase.Model.WandH.ProjAssortDetail;
using RcjMaterial = ZALRIZA.AppBase.Model.WandH.RcjMaterial;
using RcjMachine = ZALRIZA.AppBase.Model.WandH.RcjMachine;
using RcjMachineDetail = ZALRIZA.AppBase.Model.WandH.RcjMachineDetail;

namespace ZALRIZA.AppBase.DbCore
{
    public class RcjAmountData
    {
        protected IEnumerable<RcjAmount> invdetails;
        /// <summary>
        /// Resolved through the project singleton on every access, so it always reads the current
        /// project's cache.
        /// </summary>
        protected DbCache dbCache => ProjectBase.Instance.DbProject.dbCache;
        protected IEnumerable<string> ids_RcjBasePrice => dbCache.ItemKeys<RcjBasePrice>();
        protected IEnumerable<string> ids_ProjAssort => dbCache.ItemKeys<ProjAssort>();
        protected IEnumerable<string> ids_SemiUnivalent => dbCache.ItemKeys<SemiUnivalent>();
        /// <summary>
        /// IDs of cached materials whose IsMainMaterial flag is set.
        /// </summary>
        protected IEnumerable<string> ids_IsMainMaterial => dbCache.Items<RcjMaterial>().Where(f=>f.IsMainMaterial).Select(f=>f.ID);
        /// <summary>
        /// Rows of FQT type with unit "%" use SubPrice in place of SubAmount. The value is
        /// converted to the found's unit and multiplied by the found amount, then converted again
        /// and multiplied by the detail amount. With the conversions left neutral, SubAmount 2,
        /// found Amount 3 and detail Amount 5 give 30.
        /// </summary>
        protected decimal getUnitAmount(InvFoundItem found_Item, InvFound found,ZALRIZA.AppBase.Model.WandH.InvDetail inv)
        {
            return UnitHelp.Convert(
                UnitHelp.Convert(
                        (found_Item.DetailCode.GetRowMMMSA() == MMMSA.FQT && found_Item.Unit == "%") ? found_Item.SubPrice : found_Item.SubAmount,
                        found_Item.Unit, found.Unit, ConvertOpearte.LeftToRight)*found.Amount,inv.Unit,found.Unit,ConvertOpearte.LeftToRight)*inv.Amount;
        }
        /// <summary>
        /// Same calculation as getUnitAmount, but the final factor is 1, so it yields the quantity
        /// per one semi unit; semi_rcj multiplies it by the row amount.
        /// </summary>
        protected decimal getUnitAmount_semi(SemFoundItem found_Item, SemFound fount, SemiUnivalent semi)
        {
            return UnitHelp.Convert(
                UnitHelp.Convert(
                        (found_Item.DetailCode.GetRowMMMSA() == MMMSA.FQT && found_Item.Unit == "%") ? found_Item.SubPrice : found_Item.SubAmount,
                        found_Item.Unit, fount.Unit, ConvertOpearte.LeftToRight) * fount.Amount, semi.Unit, fount.Unit, ConvertOpearte.LeftToRight) * 1;
        }
        /// <summary>
        /// With no detail given, only founds with Amount above 0 are kept. With a detail given,
        /// only that detail's rows are kept, whatever their amount. ToList materializes the rows
        /// once so that getUnitAmount is not re-run by later joins.
        /// </summary>
        protected void Ini( ZALRIZA.AppBase.Model.Report.InvDetail inv =null)
        {
            invdetails = dbCache.Items<InvFoundItem>().Join(dbCache.Items<InvFound>(), f => f.INV_Found_ID, f1 => f1.ID, (f, f1) => new { f, f1 })
                                           .Join(dbCache.Items<ZALRIZA.AppBase.Model.WandH.InvDetail>(), a => a.f1.INV_Detail_ID, f2 => f2.ID, (a, f2) => new { a, f2 })
                                           .Where(a => (a.a.f1.Amount > 0 && inv == null) || (inv != null && a.f2.ID == inv.ID))
                                           .Select(a => new RcjAmount { Code = a.a.f.DetailCode, Name = a.a.f.Name, Unit = a.a.f.Unit, Price = a.a.f.Price, Amount = getUnitAmount(a.a.f, a.a.f1,a.f2), MMMSA = a.a.f.DetailCode.GetRowMMMSA(), Specs = a.a.f.Specs }).ToList();
        }
        /// <summary>
        /// Expands rows whose Code matches a machine ID into that machine's parts, with each amount
        /// equal to SubAmount times the row amount (0.5 × 40 = 20). The query is rebuilt on every
        /// read.
        /// </summary>
        protected IEnumerable<IGrouping<string, RcjAmount>> machine_rcj => 
            dbCache.Items<RcjMachineDetail>().Join(dbCache.Items<RcjMachine>(), f => f.RCJ_Machine_ID, f1 => f1.ID, (f, f1) => new { f, f1 })
                .Join(invdetails, a => a.f1.ID, f2 => f2.Code, (a, f2) => new RcjAmount { Code = a.f.DetailCode, Name = a.f.Name,Price=a.f.Price, Unit =  a.f.Unit,MMMSA=a.f.DetailCode.GetRowMMMSA(), Amount = a.f.SubAmount * f2.Amount, Specs = a.f.Specs }).GroupBy(tmp => tmp.Code).Select(g => g);
        /// <summary>
        /// Matches rows whose Code is a semi ID and scales the per-unit quantity by the row amount.
        /// </summary>
        protected IEnumerable<IGrouping<string, RcjAmount>> semi_rcj =>
            dbCache.Items<SemFoundItem>().Join(dbCache.Items<SemFound>(), f => f.SEM_Semi_Found_ID, f1 => f1.ID, (f, f1) => new { f, f1 })
                .Join(dbCache.Items<SemiUnivalent>(), a => a.f1.SEM_Semi_ID, f2 => f2.ID, (a, f2) => new { a, f2 })
                .Join(invdetails, a => a.f2.ID, f3 => f3.Code, (a, f3) => new RcjAmount { Code = a.a.f.DetailCode, Name = a.a.f.Name, Price = a.a.f.Price, Unit = a.a.f.Unit,MMMSA = a.a.f.DetailCode.GetRowMMMSA(), Amount = getUnitAmount_semi(a.a.f, a.a.f1, a.f2) * f3.Amount, Specs = a.a.f.Specs }).GroupBy(tmp => tmp.Code).Select(g => g);
        /// <summary>
        /// Expands assortment rows into their details in the same way as machine_rcj.
        /// </summary>
        protected IEnumerable<IGrouping<string, RcjAmount>> ass_rcj =>
                  dbCache.Items<ProjAssortDetail>().Join(dbCache.Items<ProjAssort>(), f => f.ASS_Assort_ID, f1 => f1.ID, (f, f1) => new { f, f1 })
                .Join(invdetails, a => a.f1.ID, f2 => f2.Code, (a, f2) => new RcjAmount { Code = a.f.DetailCode, Name = a.f.Name, Unit =  a.f.Unit,Price=a.f.Price,MMMSA=a.f.DetailCode.GetRowMMMSA(), Amount = a.f.SubAmount * f2.Amount, Specs = a.f.Specs }).GroupBy(tmp => tmp.Code).Select(g => g);
        protected IEnumerable<RcjAmount> getres(IEnumerable<IGrouping<string, RcjAmount>> g)
        {
            var f = g.Select(m =>  {
                var tmp = m.FirstOrDefault();
                var rcj = DbProjectMapView.GetMapRow(dbCache, m.Key);
                // Each group is non-empty, so tmp is set. Price and LimitPrice fall back to 0 and
                // Unit falls back to the item's unit when no map row exists. Amounts are summed,
                // so 2 and 3 give 5.
                return new RcjAmount { Code = m.Key,Name=tmp.Name, MMMSA = tmp.MMMSA, Price = rcj?.Price??0,LimitPrice = rcj?.LimitPrice??0, Unit = rcj?.Unit??tmp.Unit, Amount = m.Sum(m1 => m1.Amount),Specs=tmp.Specs }; }
                                      ).OrderBy(m => m.MMMSA).ThenBy(m => m.Code).ToList();
            // ODR numbers run from 1 in the sorted order. Because f is a list, the numbers stay on
            // the returned objects.
            int i = 0;
            f.ForEach(m => m.ODR = ++i);
            return f;
        }
    }
}
