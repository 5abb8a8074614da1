/*
 * Turns cached project rows of several resource categories into one shared view type,
 * RCJAUnionlView, so callers can handle them alike. A single lookup picks its source table from
 * the category that CommonUnit.GetRowMMMSA derives from the code itself. The query methods instead
 * scan every category table in the project's dbCache and merge the results. Master queries and
 * "used" queries merge with Union, while detail queries merge with Concat. ConvertLimit and
 * ConvertUnitLimit then post-process a view in place, converting prices and optionally units.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Model;

namespace ZALRIZA.AppBase.DbCore
{
    /// <summary>
    /// Stateless extension methods. Every query reads the DbProject's dbCache, and the views each
    /// method returns are new objects built from cached rows.
    /// </summary>
    public static class DbProjectMapView
	{
        /// <summary>
        /// Rewrites the row's two prices in place and returns the same instance, so the caller's
        /// object changes too. When no mode is given, Machine mode is used.
        /// </summary>
        public static RCJAUnionlView ConvertLimit(this RCJAUnionlView row,ZALRIZA.AppBase.DbCore.LimitPriceConvert.LimitMode limitMode = LimitPriceConvert.LimitMode.Machine)
        {
            decimal price;
            decimal limitPrice;
            // LimitPrice is passed before Price, and the results come back through the out
            // parameters in that same order. Swapping the arguments would exchange the two prices.
            LimitPriceConvert.ConvertLimit(limitMode,row.LimitPrice, row.Price, out limitPrice, out price);

            // Both fields are assigned only after the call returns, so the conversion always sees
            // the row's original pair of values.
            row.LimitPrice = limitPrice; 
            row.Price = price;
            return row;
        }

        /// <summary>
        /// Applies the limit conversion first and then rescales both prices from the row's own Unit
        /// to itemUnit. The order matters: the unit conversion works on the already converted
        /// prices. Unit itself is left unchanged, so after this call the prices are expressed per
        /// itemUnit while Unit still names the old unit.
        /// </summary>
        public static RCJAUnionlView ConvertUnitLimit(this RCJAUnionlView row,string itemUnit,LimitPriceConvert.LimitMode limitMode = LimitPriceConvert.LimitMode.Machine)
        {
            // r is the same object as row, so row is mutated as well.
            var r = row.ConvertLimit(limitMode);

            // Price and LimitPrice go through the same unit conversion with the same units, which
            // keeps them on a common basis.
            r.Price = UnitHelp.ConvertRToL(r.Price, r.Unit, itemUnit);
            r.LimitPrice = UnitHelp.ConvertRToL(r.LimitPrice, r.Unit, itemUnit);

            return r;
        }

        /// <summary>
        /// Convenience overload that forwards to the cache-based lookup using the project's
        /// dbCache.
        /// </summary>
        public static RCJAUnionlView GetMapRow(this DbProject dbProject,string UCode)
        {
            return GetMapRow(dbProject.dbCache,UCode);
        }

        /// <summary>
        /// Looks a code up in exactly one table, chosen by the category the code maps to. Returns
        /// null if that table has no row for the code, or if the category has no case below (for
        /// example Inventory).
        /// </summary>
        public static RCJAUnionlView GetMapRow(ZALRIZA.AppBase.Common.Cache.DbCache cache, string UCode)
        {
            // The category comes from the code alone, so a row stored under a different category's
            // table than the one the code maps to is not found here.
            var m = CommonUnit.GetRowMMMSA(UCode);
            switch(m)
            {
                case MMMSA.Manual:
                    // Cache lookup by key. A null result falls through to the break and then to
                    // the final null return.
                    RcjManual row_RcjManual = cache.Item<RcjManual>(UCode);
                    if (row_RcjManual != null)
                    {
                        return new RCJAUnionlView
                        {
                            ID = row_RcjManual.ID,
                            Name = row_RcjManual.Name,
                            Unit = row_RcjManual.Unit,
                            Price = row_RcjManual.Price,
                            LimitPrice = row_RcjManual.LimitPrice,
                            Memo = row_RcjManual.Memo,
                            DataType = MMMSA.Manual
                        };
                    }
                // Reached only when the manual row is missing. The break skips the remaining
                // cases, so no other table is tried.
                break;
                    case MMMSA.Material:
                     RcjMaterial row_RcjMaterial = cache.Item<RcjMaterial>(UCode);
                    if (row_RcjMaterial != null)
                    {
                        // Material views take Specs from NameSort, while the Machine case takes it
                        // from Specs. Other categories leave Specs at its default.
                        return new RCJAUnionlView
                        {
                            ID = row_RcjMaterial.ID,
                            Name = row_RcjMaterial.Name,
                            Unit = row_RcjMaterial.Unit,
                            Price = row_RcjMaterial.Price,
                            LimitPrice = row_RcjMaterial.LimitPrice,
                            Memo = row_RcjMaterial.Memo,
                            DataType = MMMSA.Material,
                            Specs = row_RcjMaterial.NameSort

                        };
                    }
                    break;
                case MMMSA.Machine:
                    RcjMachine row_RcjMachine = cache.Item<RcjMachine>(UCode);
                    if (row_RcjMachine != null)
                    {
                        return new RCJAUnionlView
                        {
                            ID = row_RcjMachine.ID,
                            Name = row_RcjMachine.Name,
                            Unit = row_RcjMachine.Unit,
                            Price = row_RcjMachine.Price,
                            LimitPrice = row_RcjMachine.LimitPrice,
                            Memo = row_RcjMachine.Memo,
                            DataType = MMMSA.Machine,
                            Specs = row_RcjMachine.Specs
                        };
                    }
                    break;
                case MMMSA.FQT:
                    RcjBasePrice row_RcjBasePrice = cache.Item<RcjBasePrice>(UCode);
                    if (row_RcjBasePrice != null)
                    {
                        // Base-price rows contribute no limit price, so LimitPrice is fixed at 0
                        // for this category.
                        return new RCJAUnionlView
                        {
                            ID = row_RcjBasePrice.ID,
                            Name = row_RcjBasePrice.Name,
                            Unit = row_RcjBasePrice.Unit,
                            Price = row_RcjBasePrice.Price,
                            LimitPrice = 0,
                            Memo = row_RcjBasePrice.Memo,
                            DataType = MMMSA.FQT
                        };
                    }
                    break;
                case MMMSA.Assort:
                    ProjAssort row_ProjAssort = cache.Item<ProjAssort>(UCode);
                    if (row_ProjAssort != null)
                    {
                        return new RCJAUnionlView
                        {
                            ID = row_ProjAssort.ID,
                            Name = row_ProjAssort.Name,
                            Unit = row_ProjAssort.Unit,
                            Price = row_ProjAssort.Price,
                            LimitPrice = row_ProjAssort.LimitPrice,
                            Memo = row_ProjAssort.Memo,
                            DataType = MMMSA.Assort
                        };
                    }
                    break;
                case MMMSA.Semi:
                    SemiUnivalent row_SemiUnivalent = cache.Item<SemiUnivalent>(UCode);
                    if (row_SemiUnivalent != null)
                    {
                        // In this lookup, semi rows also get a LimitPrice of 0 rather than a value
                        // read from the row.
                        return new RCJAUnionlView
                        {
                            ID = row_SemiUnivalent.ID,
                            Name = row_SemiUnivalent.Name,
                            Unit = row_SemiUnivalent.Unit,
                            Price = row_SemiUnivalent.Price,
                            LimitPrice = 0,
                            Memo = row_SemiUnivalent.Memo,
                            DataType = MMMSA.Semi
                        };
                    }
                    break;
            }

            // Shared exit for a cache miss in any case and for categories without a case.
            return null;
        }

        /// <summary>
        /// Searches all six master tables for rows whose ID equals UCode and merges the matches.
        /// Unlike GetMapRow, this does not trust the code's category, so it can find a code in any
        /// table. Specs is not filled in here, and semi rows keep their own LimitPrice.
        /// </summary>
        public static IEnumerable<RCJAUnionlView> query_rcj_masters(this DbProject PBase,string UCode)
        {
            // Items<T>() is called now, but Where and Select are deferred: the filtering and
            // projection run only when the result is enumerated.
            var rcjMaster1 = from f in PBase.dbCache.Items<RcjManual>()
                             where f.ID == UCode
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Manual
                             };

            var rcjMaster2 = from f in PBase.dbCache.Items<RcjMaterial>()
                             where f.ID == UCode
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Material
                             };

            var rcjMaster3 = from f in PBase.dbCache.Items<RcjMachine>()
                             where f.ID == UCode
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Machine
                             };

            var rcjMaster4 = from f in PBase.dbCache.Items<SemiUnivalent>()
                             where f.ID == UCode
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Semi
                             };

            var rcjMaster5 = from f in PBase.dbCache.Items<ProjAssort>()
                             where f.ID == UCode
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Assort
                             };

            // Base-price rows again get LimitPrice 0, consistent with the single-row lookup.
            var rcjMaster6 = from f in PBase.dbCache.Items<RcjBasePrice>()
                             where f.ID == UCode
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = 0,
                                 Memo = f.Memo,
                                 DataType = MMMSA.FQT
                             };

            // Union drops repeats using RCJAUnionlView's default equality. Because every element
            // is a new object, repeats are removed only as far as that type defines value
            // equality. AsQueryable wraps the same in-memory sequence, and callers still see
            // IEnumerable.
            return rcjMaster1.Union(rcjMaster2).Union(rcjMaster3).Union(rcjMaster4).Union(rcjMaster5).Union(rcjMaster6).AsQueryable();
        }

        /// <summary>
        /// Same merge as query_rcj_masters but without an ID filter, yielding every master row of
        /// all six categories in table order: manual, material, machine, semi, assort, base price.
        /// </summary>
        public static IEnumerable<RCJAUnionlView> query_rcj_masters_all(this DbProject PBase)
        {
            var rcjMaster1 = from f in PBase.dbCache.Items<RcjManual>()
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Manual
                             };

            var rcjMaster2 = from f in PBase.dbCache.Items<RcjMaterial>()
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Material
                             };

            var rcjMaster3 = from f in PBase.dbCache.Items<RcjMachine>()
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Machine
                             };

            var rcjMaster4 = from f in PBase.dbCache.Items<SemiUnivalent>()
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Semi
                             };

            var rcjMaster5 = from f in PBase.dbCache.Items<ProjAssort>()
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = f.LimitPrice,
                                 Memo = f.Memo,
                                 DataType = MMMSA.Assort
                             };

            var rcjMaster6 = from f in PBase.dbCache.Items<RcjBasePrice>()
                             select new RCJAUnionlView
                             {
                                 ID = f.ID,
                                 Name = f.Name,
                                 Unit = f.Unit,
                                 Price = f.Price,
                                 LimitPrice = 0,
                                 Memo = f.Memo,
                                 DataType = MMMSA.FQT
                             };

            // No AsQueryable wrapper here. The result is the plain deferred Union chain.
            return rcjMaster1.Union(rcjMaster2).Union(rcjMaster3).Union(rcjMaster4).Union(rcjMaster5).Union(rcjMaster6);
        }

        /// <summary>
        /// Collects the component rows inside composite items that carry DetailCode. Each view's ID
        /// is the DetailCode, not the parent's ID. For example, two machine detail rows and one
        /// assort detail row with DetailCode "X" yield three views, all with ID "X": the two
        /// Machine views first, then the Assort one.
        /// </summary>
        public static IEnumerable<RCJAUnionlView> query_rcj_details(this DbProject PBase,string DetailCode)
        {
            var rcj_detail_machine = from f in PBase.dbCache.Items<RcjMachineDetail>()
                                     where f.DetailCode == DetailCode
                                     select new RCJAUnionlView
                                     {
                                         // ID is taken from DetailCode, so every result of this
                                         // method shares the requested code as its ID.
                                         ID = f.DetailCode,
                                         Name = f.Name,
                                         Unit = f.Unit,
                                         Price = f.Price,
                                         LimitPrice = f.LimitPrice,
                                         Memo = f.Memo,
                                         DataType = MMMSA.Machine
                                     };

            var rcj_detail_semi = from f in PBase.dbCache.Items<SemFoundItem>()
                                  where f.DetailCode == DetailCode
                                  select new RCJAUnionlView
                                  {
                                      ID = f.DetailCode,
                                      Name = f.Name,
                                      Unit = f.Unit,
                                      Price = f.Price,
                                      LimitPrice = f.LimitPrice,
                                      Memo = f.Memo,
                                      DataType = MMMSA.Semi
                                  };

            var rcj_detail_assort = from f in PBase.dbCache.Items<ProjAssortDetail>()
                                    where f.DetailCode == DetailCode
                                    select new RCJAUnionlView
                                    {
                                        ID = f.DetailCode,
                                        Name = f.Name,
                                        Unit = f.Unit,
                                        Price = f.Price,
                                        LimitPrice = f.LimitPrice,
                                        Memo = f.Memo,
                                        DataType = MMMSA.Assort
                                    };

            // Inventory found items have no limit price in the view, so LimitPrice is 0.
            var rcj_detail_inv_found = from f in PBase.dbCache.Items<InvFoundItem>()
                                       where f.DetailCode == DetailCode
                                       select new RCJAUnionlView
                                       {
                                           ID = f.DetailCode,
                                           Name = f.Name,
                                           Unit = f.Unit,
                                           Price = f.Price,
                                           LimitPrice = 0,
                                           Memo = f.Memo,
                                           DataType = MMMSA.Inventory
                                       };

            // Concat keeps every row, including identical ones, and preserves the order machine,
            // semi, assort, inventory. Counts therefore reflect how many times the code appears
            // across all composites.
            return rcj_detail_machine.Concat(rcj_detail_semi).Concat(rcj_detail_assort).Concat(rcj_detail_inv_found);
        }

        /// <summary>
        /// Unfiltered version of query_rcj_details: every detail row of the four composite kinds,
        /// with duplicates kept and ID set to each row's DetailCode.
        /// </summary>
        public static IEnumerable<RCJAUnionlView> query_rcj_in_details_all(this DbProject PBase)
        {
            var rcj_detail_machine = from f in PBase.dbCache.Items<RcjMachineDetail>()
                                     select new RCJAUnionlView
                                     {
                                         ID = f.DetailCode,
                                         Name = f.Name,
                                         Unit = f.Unit,
                                         Price = f.Price,
                                         LimitPrice = f.LimitPrice,
                                         Memo = f.Memo,
                                         DataType = MMMSA.Machine
                                     };

            var rcj_detail_semi = from f in PBase.dbCache.Items<SemFoundItem>()
                                  select new RCJAUnionlView
                                  {
                                      ID = f.DetailCode,
                                      Name = f.Name,
                                      Unit = f.Unit,
                                      Price = f.Price,
                                      LimitPrice = f.LimitPrice,
                                      Memo = f.Memo,
                                      DataType = MMMSA.Semi
                                  };

            var rcj_detail_assort = from f in PBase.dbCache.Items<ProjAssortDetail>()
                                    select new RCJAUnionlView
                                    {
                                        ID = f.DetailCode,
                                        Name = f.Name,
                                        Unit = f.Unit,
                                        Price = f.Price,
                                        LimitPrice = f.LimitPrice,
                                        Memo = f.Memo,
                                        DataType = MMMSA.Assort
                                    };

            var rcj_detail_inv_found = from f in PBase.dbCache.Items<InvFoundItem>()
                                       select new RCJAUnionlView
                                       {
                                           ID = f.DetailCode,
                                           Name = f.Name,
                                           Unit = f.Unit,
                                           Price = f.Price,
                                           LimitPrice = 0,
                                           Memo = f.Memo,
                                           DataType = MMMSA.Inventory
                                       };

            // Order and duplicate handling match query_rcj_details, because the same Concat chain
            // is used.
            return rcj_detail_machine.Concat(rcj_detail_semi).Concat(rcj_detail_assort).Concat(rcj_detail_inv_found);
        }

        /// <summary>
        /// Reverse lookup: returns the parent rows (machines, assorts, semis, inventory details)
        /// whose components include rcjCode. Each view describes the parent, not the component.
        /// </summary>
        public static IEnumerable<RCJAUnionlView> query_rcj_used(this DbProject PBase,string rcjCode)
        {
            // The inner Where is re-run over all machine details for each machine f.
            // DefaultIfEmpty yields a single null for a machine with no details, and "n is object"
            // then discards it, so only machines with a matching detail remain. For example, a
            // machine with details A and B and rcjCode A appears once; a machine with no details
            // does not appear.
            var rcj_used_machine = from f in PBase.dbCache.Items<RcjMachine>()
                                   from n in PBase.dbCache.Items<RcjMachineDetail>()
                                       .Where(x=>f.ID == x.RCJ_Machine_ID).DefaultIfEmpty()
                                   where n is object && n.DetailCode == rcjCode
                                   select new RCJAUnionlView
                                   {
                                       ID = f.ID,
                                       Name = f.Name,
                                       Unit = f.Unit,
                                       Price = f.Price,
                                       LimitPrice = f.LimitPrice,
                                       Memo = f.Memo,
                                       DataType = MMMSA.Machine,
                                       Specs=f.Specs
                                   };


            // Same pattern as the machine query, linking assort details to their parent through
            // ASS_Assort_ID.
            var rcj_used_assort = from f in PBase.dbCache.Items<ProjAssort>()
                                  from n in PBase.dbCache.Items<ProjAssortDetail>()
                                      .Where(x => f.ID == x.ASS_Assort_ID).DefaultIfEmpty()
                                  where n is object && n.DetailCode == rcjCode
                                  select new RCJAUnionlView
                                  {
                                      ID = f.ID,
                                      Name = f.Name,
                                      Unit = f.Unit,
                                      Price = f.Price,
                                      LimitPrice = f.LimitPrice,
                                      Memo = f.Memo,
                                      DataType = MMMSA.Assort
                                  };

            // Two-level inner join: a semi links to its found rows through SEM_Semi_ID, and each
            // found row links to its items through SEM_Semi_Found_ID. A semi appears once per
            // matching item before the Union is applied.
            var rcj_used_semi = from f in PBase.dbCache.Items<SemiUnivalent>()
                                  join c in PBase.dbCache.Items<SemFound>() on f.ID equals c.SEM_Semi_ID
                                  join n in PBase.dbCache.Items<SemFoundItem>() on c.ID equals n.SEM_Semi_Found_ID

                                  where n is object && n.DetailCode == rcjCode
                                  select new RCJAUnionlView
                                  {
                                      ID = f.ID,
                                      Name = f.Name,
                                      Unit = f.Unit,
                                      Price = f.Price,
                                      LimitPrice = f.LimitPrice,
                                      Memo = f.Memo,
                                      DataType = MMMSA.Semi
                                  };

            // Two-level inner join for inventory: a detail links to its found rows, and each found
            // row links to its items. Only details with an item whose DetailCode equals rcjCode
            // survive.
            var rcj_used_inv_found = from f in PBase.dbCache.Items<InvDetail>()
                                     join c in PBase.dbCache.Items<InvFound>() on f.ID equals c.INV_Detail_ID
                                     join n in PBase.dbCache.Items<InvFoundItem>() on c.ID equals n.INV_Found_ID

                                     where n is object && n.DetailCode == rcjCode
                                     select new RCJAUnionlView
                                     {
                                         // Inventory parents are identified by ItemCode rather
                                         // than ID, and their LimitPrice is 0.
                                         ID = f.ItemCode,
                                         Name = f.Name,
                                         Unit = f.Unit,
                                         Price = f.Price,
                                         LimitPrice = 0,
                                         Memo = f.Memo,
                                         DataType = MMMSA.Inventory
                                     };

            // Union merges the four parent kinds. Whether a parent reached through several
            // matching components appears more than once depends on RCJAUnionlView's equality,
            // since each match builds a new view.
            return rcj_used_machine.Union(rcj_used_assort).Union(rcj_used_semi).Union(rcj_used_inv_found);
        }
    }
}
