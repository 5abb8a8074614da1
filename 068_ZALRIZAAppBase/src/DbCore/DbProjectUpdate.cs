/*
 * Propagates edits to priced rows of a DbProject through the rows that use them, and answers the
 * lookups this needs. UpdateCalculateItem dispatches on the edited row's type. It recalculates
 * that row through dbProject.Calculates. For detail rows it first writes name, unit, specs and
 * price back to the source row found by code via _UpdateOriginal. It then calls
 * _UpdateCalculateDeep, which rewrites every cached row referring to that code and recursively
 * recalculates their owners. All shared state is the project's dbCache, whose rows are changed in
 * place; DeleteUnionCalculate reruns this for a removed row's owner, and AllowDelete refuses to
 * delete rows still in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Extensions;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Notify;
using AlriVik.Infrastucture.Common;
using ZALRIZA.AppBase.Model;

namespace ZALRIZA.AppBase.DbCore
{
    public static class DbProjectUpdate
    {
        /// <summary>
        /// Applies UpdateCalculateItem to each value in turn with one shared args instance, so the
        /// client is notified after each value.
        /// </summary>
        public static void UpdateCalculateRange(this DbProject dbProject, IEnumerable<object> values, CalculateArgs args = null)
        {
            // A null args becomes a default CalculateArgs, which every nested call for the whole
            // range then shares.
            args = args ?? new CalculateArgs();
            foreach (var item in values)
            {
                dbProject.UpdateCalculateItem(item, args);
            }
        }

        public static void UpdateCalculateItem(this DbProject dbProject, object value, CalculateArgs args = null)
        {
            // Defaulting here matters because args is handed to Calculates and to the recursive
            // propagation, which reads args.Deep.
            args = args ?? new CalculateArgs();
            // Values of any other type fall to the default branch and only trigger the
            // notification at the end.
            switch (value)
            {
                // Manual rows have no recalculation of their own; their price and limit price go
                // straight into propagation, with no specs.
                case RcjManual nr:
                    _UpdateCalculateDeep(dbProject, args, nr.ID, nr.Name, nr.Unit, null, nr.Price, nr.LimitPrice);
                    break;

                case RcjMaterial material:
                    {
                        // For a material whose name is one of these three strings, the name is
                        // written to the console; the calculation that follows is the same for
                        // every material.
                        if (new[] { "电", "风", "水" }.Contains(material.Name))
                        {
                            Console.WriteLine(material.Name);
                        }
                        dbProject.Calculates.Material_Single(material);
                        _UpdateCalculateDeep(dbProject, args, material.ID, material.Name, material.Unit, material.NameSort, material.Price, material.LimitPrice);
                        break;
                    }
                // The transport row is not propagated itself: its parent material is fetched by
                // RCJ_Material_ID, recalculated, and propagated with a limit price of 0.
                case RcjMaterialTransport tasp:
                    {
                        var material = dbProject.dbCache.Item<RcjMaterial>(tasp.RCJ_Material_ID);
                        dbProject.Calculates.Material_Single(material);
                        _UpdateCalculateDeep(dbProject, args, material.ID, material.Name, material.Unit, material.NameSort, material.Price, 0);
                        break;
                    }

                case RcjMachine machine:
                    {
                        dbProject.Calculates.Machine_Single(machine);
                        _UpdateCalculateDeep(dbProject, args, machine.ID, machine.Name, machine.Unit, machine.Specs, machine.Price, machine.LimitPrice);
                        break;
                    }

                // A detail row carries the code of the row it copies, so the edit is first written
                // back to that source row by _UpdateOriginal and then spread to every other row
                // using the same code.
                case RcjMachineDetail rmdetailMachine:
                    {
                        _UpdateOriginal(dbProject, rmdetailMachine.DetailCode, rmdetailMachine.Name, rmdetailMachine.Unit, rmdetailMachine.Specs, rmdetailMachine.Price, rmdetailMachine.LimitPrice);
                        _UpdateCalculateDeep(dbProject, args, rmdetailMachine.DetailCode, rmdetailMachine.Name, rmdetailMachine.Unit, rmdetailMachine.Specs, rmdetailMachine.Price, rmdetailMachine.LimitPrice);
                        break;
                    }

                // Day-work rows are only recalculated; no propagation starts from them.
                case RcjDayWork daywork:
                    {
                        dbProject.Calculates.CALL_DayWork(daywork);
                        break;
                    }

                case DfsStation station:
                    {
                        // A station is recalculated by its Type through DFS_CALL, without price
                        // propagation.
                        dbProject.Calculates.DFS_CALL(station.Type, args);
                        break;
                    }

                case DfsMachine machine:
                    {
                        _UpdateOriginal(dbProject, machine.DetailCode, machine.Name, machine.Unit, machine.Specs, machine.Price, 0);
                        _UpdateCalculateDeep(dbProject, args, machine.DetailCode, machine.Name, machine.Unit, machine.Specs, machine.Price, 0);
                        break;
                    }

                case RcjBasePrice baseprice:
                    {
                        _UpdateCalculateDeep(dbProject, args, baseprice.ID, baseprice.Name, baseprice.Unit, null, baseprice.Price, 0);
                        break;
                    }
                case ProjAssort assort:
                    {
                        dbProject.Calculates.Assort_Single(assort);
                        _UpdateCalculateDeep(dbProject, args, assort.ID, assort.Name, assort.Unit, null, assort.Price, assort.LimitPrice);
                       
                        break;
                    }

                case ProjAssortDetail detailAssort:
                    {
                        _UpdateOriginal(dbProject, detailAssort.DetailCode, detailAssort.Name, detailAssort.Unit, detailAssort.Specs, detailAssort.Price, detailAssort.LimitPrice);
                        _UpdateCalculateDeep(dbProject, args, detailAssort.DetailCode, detailAssort.Name, detailAssort.Unit, detailAssort.Specs, detailAssort.Price, detailAssort.LimitPrice);
                        break;
                    }

                case SemiUnivalent semi:
                    {
                        dbProject.Calculates.Semi_Single(semi);
                        _UpdateCalculateDeep(dbProject, args, semi.ID, semi.Name, semi.Unit, null, semi.Price, semi.LimitPrice);
                        break;
                    }

                // A SemFound row is mapped to its owning SemiUnivalent, which is then handled as
                // in the SemiUnivalent case.
                case SemFound semFound:
                    {
                        var semi = dbProject.query_projSemi_foundId(semFound.ID);
                        dbProject.Calculates.Semi_Single(semi);
                        _UpdateCalculateDeep(dbProject, args, semi.ID, semi.Name, semi.Unit, null, semi.Price, semi.LimitPrice);
                        break;
                    }

                // The owning semi is recalculated here, and again during propagation when
                // args.Deep is true, because this item's own DetailCode matches the code being
                // propagated.
                case SemFoundItem founddetail:
                    {
                        var semi = dbProject.query_projSemi_foundId(founddetail.SEM_Semi_Found_ID);
                        dbProject.Calculates.Semi_Single(semi);
                        _UpdateOriginal(dbProject, founddetail.DetailCode, founddetail.Name, founddetail.Unit, founddetail.Specs, founddetail.Price, founddetail.LimitPrice);
                        _UpdateCalculateDeep(dbProject, args, founddetail.DetailCode, founddetail.Name, founddetail.Unit, founddetail.Specs, founddetail.Price, founddetail.LimitPrice);
                        break;
                    }

                // Investment found rows only recalculate their InvDetail; no price propagation
                // starts from them.
                case InvFound found:
                    {
                        var detail = dbProject.query_invDetail_foundId(found.ID);
                        dbProject.Calculates.InvDetail_Single(detail, args);
                        break;
                    }

                case InvFoundItem founddetail:
                    {
                        var detail = dbProject.query_invDetail_foundId(founddetail.INV_Found_ID);
                        dbProject.Calculates.InvDetail_Single(detail, args);
                        _UpdateOriginal(dbProject, founddetail.DetailCode, founddetail.Name, founddetail.Unit, founddetail.Specs, founddetail.Price, founddetail.LimitPrice);
                        _UpdateCalculateDeep(dbProject, args, founddetail.DetailCode, founddetail.Name, founddetail.Unit, founddetail.Specs, founddetail.Price, founddetail.LimitPrice);
                        break;
                    }

                case InvDetail detail:
                    {
                        dbProject.Calculates.InvDetail_Single(detail, args);
                        break;
                    }

                // Both fee types recalculate every InvDetail through InvDetail_ALL.
                case FeeItem feeItem:
                case Fee fee:
                    {
                        dbProject.Calculates.InvDetail_ALL(args);
                        break;
                    }
                default:
                    break;
            }
        
            // The notification runs after every call, including values of unmatched types.
            NotifyClient.Notify(NotifySomething.VmRef, null);
        }

        /// <summary>
        /// Converts new_price from new_unit to the row's unit and decides whether it may replace
        /// the stored price; price stays -1 when refused. By operator precedence the condition
        /// reduces to: the converted price differs from orig_LimitPrice, or orig_price is 0.
        /// Example: stored price 10 and limit 12 with converted 12 gives false and keeps 10;
        /// converted 11 gives true; with a stored price of 0 any converted value is taken.
        /// </summary>
        private static bool _UpdateRcPrice(decimal new_price, string new_unit, string orig_unit, decimal orig_price, decimal orig_LimitPrice, out decimal price)
        {
            price = -1;

            var nprice = UnitHelp.ConvertRToL(new_price, new_unit, orig_unit);

            if ((nprice != orig_price && nprice != orig_LimitPrice) || (nprice == orig_price && nprice != orig_LimitPrice || orig_price == 0))
            {
                price = nprice;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes an edit made on a detail row back to the row its code belongs to, with the row
        /// kind chosen by CommonUnit.GetRowMMMSA(code); codes of other kinds change nothing. The
        /// kinds copy different fields: materials keep their unit, machines take the new unit and
        /// specs but no price, base-price rows take name, price and unit unconverted, assortments
        /// only the name, and semis the name and converted price.
        /// </summary>
        private static void _UpdateOriginal(this DbProject dbProject, string code, string new_name, string new_unit, string new_specs, decimal new_price, decimal new_limitPrice)
        {
            var mmmsa = CommonUnit.GetRowMMMSA(code);
            switch (mmmsa)
            {
                case MMMSA.Manual:
                    {
                        // Expects the cache to hold a manual row under this code.
                        var manual = dbProject.dbCache.Item<RcjManual>(code);

                        manual.Name = new_name;
                        var nprice = UnitHelp.ConvertRToL(new_price, new_unit, manual.Unit);
                        // Manual rows use their own rule: the price changes only when the
                        // converted value equals neither the stored price nor the limit price, and
                        // a stored price of 0 is not treated specially. The limit price below is
                        // overwritten with the converted value in every case.
                        if (nprice != manual.Price && nprice != manual.LimitPrice)
                        {
                            manual.Price = nprice;
                        }
                        manual.LimitPrice = UnitHelp.ConvertRToL(new_limitPrice, new_unit, manual.Unit);

                        break;
                    }

                case MMMSA.Material:
                    {
                        var mater = dbProject.dbCache.Item<RcjMaterial>(code);
                        mater.Name = new_name;
                        if (_UpdateRcPrice(new_price, new_unit, mater.Unit, mater.Price, mater.LimitPrice, out var price))
                        {
                            mater.Price = price;
                        }
                        mater.LimitPrice = UnitHelp.ConvertRToL(new_limitPrice, new_unit, mater.Unit);
                        mater.NameSort = new_specs;
                        // Recalculated after the fields are set so the calculation sees the new
                        // price, limit and specs.
                        dbProject.Calculates.Material_Single(mater);
                        break;
                    }

                case MMMSA.Machine:
                    {
                        var machine = dbProject.dbCache.Item<RcjMachine>(code);
                        machine.Name = new_name;
                        machine.Unit = new_unit;
                        machine.Specs = new_specs;
                        dbProject.Calculates.Machine_Single(machine);
                        break;
                    }
                case MMMSA.FQT:
                    {
                        var found = dbProject.dbCache.Item<RcjBasePrice>(code);
                        found.Name = new_name;
                        found.Price = new_price;
                        found.Unit = new_unit;
                        break;
                    }
                case MMMSA.Assort:
                    {
                        var assort = dbProject.dbCache.Item<ProjAssort>(code);
                        assort.Name = new_name;
                        dbProject.Calculates.Assort_Single(assort);
                        break;
                    }
                case MMMSA.Semi:
                    {
                        var semiunivalent = dbProject.dbCache.Item<SemiUnivalent>(code);
                        semiunivalent.Name = new_name;
                        semiunivalent.Price = UnitHelp.ConvertRToL(new_price, new_unit, semiunivalent.Unit);
                        dbProject.Calculates.Semi_Single(semiunivalent);
                        break;
                    }
            }
        }

        /// <summary>
        /// Pushes a changed row, identified by code, into every cached row that refers to it,
        /// recalculating each owner in the order listed below. new_price is applied, after unit
        /// conversion, only to day-work and station machine rows. Machine details, assort details
        /// and found items instead read price and limit from GetMapRow(code), converted to their
        /// own unit.
        /// </summary>
        private static void _UpdateCalculateDeep(this DbProject dbProject, CalculateArgs args, string code, string new_name, string new_unit, string new_specs, decimal new_price, decimal new_limiprice)
        {
            //0 DayWork
            //1 DFS_Machine
            //2 RCJDetailMachine
            //3 ProjAssortDetail
            //4 Found
            //5 InvDetail
            foreach (var fd in dbProject.dbCache.Items<RcjDayWork>().Where(f => f.ID.Equals(code)))
            {
                // Day-work rows match on their own ID rather than a detail code, and each match is
                // recalculated individually.
                fd.Name = new_name;
                fd.Price = UnitHelp.ConvertRToL(new_price, new_unit, fd.Unit);
                fd.Specs = new_specs;
                dbProject.Calculates.CALL_DayWork(fd);
            }

            foreach (var fd in dbProject.dbCache.Items<DfsMachine>().Where(f => f.DetailCode.Equals(code)))
            {
                fd.Name = new_name;
                fd.Price = UnitHelp.ConvertRToL(new_price, new_unit, fd.Unit);
                fd.Specs = new_specs;
                // Each matching station machine triggers DFS_CALL for its station's Type, so a
                // station with several matching machines is recalculated once per machine.
                var ds = dbProject.dbCache.Item<DfsStation>(fd.DFS_Station_ID);
                dbProject.Calculates.DFS_CALL(ds.Type, args);
            }
            foreach (var fd in dbProject.dbCache.Items<RcjMachineDetail>().Where(f => f.DetailCode.Equals(code)))
            {
                // Price and limit come from the mapped source row in Machine limit mode, converted
                // to this row's unit.
                var v = dbProject.GetMapRow(fd.DetailCode).ConvertUnitLimit(fd.Unit, LimitPriceConvert.LimitMode.Machine);
                fd.Name = new_name;
                fd.Price = v.Price;
                fd.LimitPrice = v.LimitPrice;
                fd.Specs = new_specs;
                // Every machine having a detail with this code is recalculated, and its ID becomes
                // the code of a further propagation, so a change climbs through every level that
                // nests it; this inner loop runs once per matching detail row.
                foreach (var m in dbProject.query_RcjMachine_detailCode(code))
                {
                    dbProject.Calculates.Machine_Single(m);
                    _UpdateCalculateDeep(dbProject, args, m.ID, m.Name, m.Unit, m.Specs, m.Price, m.LimitPrice);
                }
            }
            /////组成分部价格
            foreach (var fd in dbProject.dbCache.Items<ProjAssortDetail>().Where(f => f.DetailCode.Equals(code)))
            {
                // Assort details also take price and limit in Machine limit mode.
                var v = dbProject.GetMapRow(fd.DetailCode).ConvertUnitLimit(fd.Unit, LimitPriceConvert.LimitMode.Machine);
                fd.Name = new_name;
                fd.Price = v.Price;
                fd.LimitPrice = v.LimitPrice;
                fd.Specs = new_specs;

                // The owning assortment is recalculated and then propagated under its own ID, so
                // rows using the assortment update too.
                var asort = dbProject.dbCache.Item<ProjAssort>(fd.ASS_Assort_ID);
                dbProject.Calculates.Assort_Single(asort);
                _UpdateCalculateDeep(dbProject, args, asort.ID, asort.Name, asort.Unit, null, asort.Price, asort.LimitPrice);
            }
            foreach (var founddetail in dbProject.dbCache.Items<SemFoundItem>().Where(f => f.DetailCode.Equals(code)))
            {
                var v = dbProject.GetMapRow(founddetail.DetailCode).ConvertUnitLimit(founddetail.Unit, LimitPriceConvert.LimitMode.Found);
                founddetail.Name = new_name;
                founddetail.Price = v.Price;
                founddetail.LimitPrice = v.LimitPrice;
                founddetail.Specs = new_specs;

                // Owners of semi and investment items are recalculated only when args.Deep is
                // true; otherwise only the item rows themselves change.
                if (args.Deep)
                {
                    var semi = dbProject.query_projSemi_foundId( founddetail.SEM_Semi_Found_ID);
                    dbProject.Calculates.Semi_Single(semi);
                    _UpdateCalculateDeep(dbProject, args, semi.ID, semi.Name, semi.Unit, null, semi.Price, semi.LimitPrice);
                }
            }
            /////组成投资局价格
            foreach (var founddetail in dbProject.dbCache.Items<InvFoundItem>(typeof(InvFoundItem)).Where(f => !string.IsNullOrEmpty(f.DetailCode) && f.DetailCode.Equals(code)))
            {
                // Items with a null or empty DetailCode are skipped by the filter; matches take
                // price and limit from the mapped row in Found mode.
                var v = dbProject.GetMapRow(founddetail.DetailCode).ConvertUnitLimit(founddetail.Unit, LimitPriceConvert.LimitMode.Found);
                founddetail.Name = new_name;
                founddetail.Price = v.Price;
                founddetail.LimitPrice = v.LimitPrice;
                founddetail.Specs = new_specs;

                if (args.Deep)
                {
                    // Recalculating the InvDetail ends the chain here: it is not propagated
                    // further by code.
                    var detail = dbProject.query_invDetail_foundId(founddetail.INV_Found_ID);
                    dbProject.Calculates.InvDetail_Single(detail, args);
                }
            }
        }

        /// <summary>
        /// Recalculates the owner of a row being removed, found through its parent ID, by passing
        /// it to UpdateCalculateItem with default args. A station is passed itself; an InvDetail
        /// with an empty PID and any other type do nothing.
        /// </summary>
        public static void DeleteUnionCalculate<T>(this DbProject dbProject, T value)
        {
            object value2 = null;
            switch (value)
            {
                case DfsMachine daywork:
                    value2 = dbProject.dbCache.Item<DfsStation>(daywork.DFS_Station_ID);
                    break;

                case DfsStation station:
                    value2 = station;
                    break;

                case RcjMachineDetail daywork:
                    value2 = dbProject.dbCache.Item<RcjMachine>(daywork.RCJ_Machine_ID);
                    break;

                case ProjAssortDetail daywork:
                    value2 = dbProject.dbCache.Item<ProjAssort>(daywork.ASS_Assort_ID);
                    break;

                case SemFound daywork:
                    value2 = dbProject.dbCache.Item<SemiUnivalent>(daywork.SEM_Semi_ID);
                    break;

                case SemFoundItem daywork:
                    value2 = dbProject.query_projSemi_foundId(daywork.SEM_Semi_Found_ID);
                    break;

                case InvFound found:
                    value2 = dbProject.dbCache.Item<InvDetail>(found.INV_Detail_ID);
                    break;

                case InvFoundItem founddetail:
                    value2 = dbProject.query_invDetail_foundId(founddetail.INV_Found_ID);
                    break;

                case InvDetail detail:
                    value2 = string.IsNullOrEmpty(detail.PID) ? null : dbProject.dbCache.Item<InvDetail>(detail.PID);
                    break;
            }
            if (value2 != null)
            {
                dbProject.UpdateCalculateItem(value2);
            }
        }

        /// <summary>
        /// Machines whose joined detail row has this DetailCode; a machine with no detail gets a
        /// null Item2, which the null-conditional comparison turns into a non-match for any
        /// non-null code.
        /// </summary>
        private static IEnumerable<RcjMachine> query_RcjMachine_detailCode(this DbProject dbProject, string code)
        {
            return dbProject.dbCache.Items<RcjMachine>().LeftJoin(dbProject.dbCache.Items<RcjMachineDetail>(), m1 => m1.ID, m2 => m2.RCJ_Machine_ID)
                                .Where(m => m.Item2?.DetailCode == code)
                                .Select(m => m.Item1);
        }

        /// <summary>
        /// Returns true with an empty message for types other than the six listed. For those six,
        /// query_rcj_details(id) finds rows using the ID; the distinct descriptions of their
        /// DataType go into mesage and the method returns false. Example: a material used by two
        /// rows of the same data type yields one description and false.
        /// </summary>
        public static bool AllowDelete(this DbProject dbProject, object item, out string mesage)
        {
            string id = "";
            string name = "";
            mesage = "";
            switch (item)
            {
                case RcjManual manul:
                    id = manul.ID;
                    name = manul.Name;
                    break;

                case RcjMaterial daywork:
                    id = daywork.ID;
                    name = daywork.Name;
                    break;

                case RcjMachine daywork:
                    id = daywork.ID;
                    name = daywork.Name;
                    break;

                case RcjBasePrice daywork:
                    id = daywork.ID;
                    name = daywork.Name;
                    break;

                case ProjAssort daywork:
                    id = daywork.ID;
                    name = daywork.Name;
                    break;

                case SemiUnivalent daywork:
                    id = daywork.ID;
                    name = daywork.Name;
                    break;

                default:
                    return true;
            }

           var query =  dbProject.query_rcj_details(id).Select(m=> EnumUtil.GetEnumDescription(m.DataType)).Distinct();
            mesage = query.Count() > 0 ?$"{id} {name}数据正被 {string.Join(",", query)} 使用，无法删除！" : "";
            return string.IsNullOrEmpty(mesage);
        }

        #region 工料机，组成分部，组成半成品

        /// <summary>
        /// Two cache lookups: the SemFound row by ID, then its SemiUnivalent; the found row is
        /// dereferenced, so it must exist.
        /// </summary>
        public static SemiUnivalent query_projSemi_foundId(this DbProject dbProject, string SEM_Semi_Found_ID)
        {
            var found = dbProject.dbCache.Item<SemFound>(SEM_Semi_Found_ID);
            return dbProject.dbCache.Item<SemiUnivalent>(found.SEM_Semi_ID);
        }

        /// <summary>
        /// Same two-step lookup for investment rows: the InvFound by ID, then its InvDetail.
        /// </summary>
        public static InvDetail query_invDetail_foundId(this DbProject dbProject, string INV_Found_ID)
        {
            var found = dbProject.dbCache.Item<InvFound>(INV_Found_ID);
            return dbProject.dbCache.Item<InvDetail>(found.INV_Detail_ID);
        }

        /// <summary>
        /// Matches assortments against the owner ID of each detail row carrying the code.
        /// </summary>
        public static IEnumerable<ProjAssort> query_ProjAssort_detailCode(this DbProject dbProject, string code)
        {
            // The ID sequence is deferred and re-evaluated for each assortment; an assortment with
            // several matching details is still returned once.
            var value2 = dbProject.dbCache.Items<ProjAssortDetail>().Where(f => f.DetailCode.Equals(code));
            var m3_code = value2.Select(m => m.ASS_Assort_ID);
            return dbProject.dbCache.Items<ProjAssort>().Where(f => m3_code.Contains(f.ID));
        }

        /// <summary>
        /// Follows item to found row to semi, keeping only the item whose ID is detail_id and whose
        /// DetailCode is code.
        /// </summary>
        public static IEnumerable<SemiUnivalent> query_ProjSemi_detailCode(this DbProject dbProject, string detail_id, string code)
        {
            return dbProject.dbCache.Items<SemFoundItem>()
                .Join(dbProject.dbCache.Items<SemFound>(), f => f.SEM_Semi_Found_ID, c => c.ID, (f, c) => new { f, c })
                .Join(dbProject.dbCache.Items<SemiUnivalent>(), a => a.c.SEM_Semi_ID, n => n.ID, (a, n) => new { a, n })
                .Where(a => a.a.f.DetailCode == code && a.a.f.ID == detail_id)
                .Select(a => a.n);
        }

        /// <summary>
        /// Follows item to found row to InvDetail; an InvDetail reached through several matching
        /// items is returned once per item, as Join yields one result per matching pair.
        /// </summary>
        public static IEnumerable<InvDetail> query_InvDetail_detailCode(this DbProject dbProject, string code)
        {
            return dbProject.dbCache.Items<InvFoundItem>()
                .Join(dbProject.dbCache.Items<InvFound>(), f => f.INV_Found_ID, g => g.ID, (f, g) => new { f, g })
                .Join(dbProject.dbCache.Items<InvDetail>(), a => a.g.INV_Detail_ID, h => h.ID, (a, h) => new { a, h })
                .Where(a => a.a.f.DetailCode == code)
                .Select(a => a.h);
        }

        #endregion 工料机，组成分部，组成半成品
    }
}
