/*
 * Recalculates prices for the project's cached records: main materials, machines, assort packages,
 * day work, semi rows, the electric, wind and water stations, and the inventory detail tree.
 * MaterialMaster_CALL, Material_CALL, Machine_CALL, Assort_CALL, DayWork_CALL and Semi_CALL only
 * choose rows from the project cache and pass them with the CalculateArgs to
 * dbProject.UpdateCalculateRange, while the *_Single methods hold the per-row arithmetic and write
 * results back onto the cached objects. Semi and inventory rows are priced by feeding each found
 * record and its items through one shared CalculateView, caching the merged view and converting
 * its price into the row's unit. Inventory recalculation then climbs the source tree to the root,
 * rolling child totals into parents and refreshing project summary totals, and calls Notify on
 * DelayInvGroup_Cal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using AutoMapper;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Editors.Helpers;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Notify;
using AlriVik.Infrastucture.Utility;
using static System.Math;
using static ZALRIZA.AppBase.Model.WandH.InvDetail;
using static ZALRIZA.AppBase.Common.Calculate.InvDetailClaExpress;

namespace ZALRIZA.AppBase.Common.Calculate
{
    /// <summary>计算类</summary>
    public class Calculates
    {
        /// <summary>
        /// Backing field for DelayInvGroup_Cal; it stays null until that property is first read,
        /// which creates it.
        /// </summary>
        private DelayNotify delayNotify;

        /// <summary>
        /// These shortcuts read ProjectBase.Instance on every access, so they always follow the
        /// current project rather than one captured when this object was built.
        /// </summary>
        private ProjectBase ProjectBase => ProjectBase.Instance;
        private DbProject dbProject => ProjectBase.DbProject;
        private Cache.DbCache Cache => dbProject.dbCache;

        #region ==主材计算==

        /// <summary>计算主材</summary>
        public void MaterialMaster_CALL(CalculateArgs args)
        {
            // Only main-material rows are selected here; Material_Single also returns early for
            // any non-main row.
            dbProject.UpdateCalculateRange(Cache.Items<RcjMaterial>(m => m.IsMainMaterial), args);
        }
        /// <summary>单个计算主材</summary>
        public void Material_CALL(CalculateArgs args)
        {
            // A material is recalculated only when some all-used amount entry with MMMSA.Material
            // has a Code equal to the material's ID.
            var ids = new RcjAmountDataAllUsed().Source.Where(m => m.MMMSA == MMMSA.Material).Select(m => m.Code).ToArray();

            var lst = Cache.Items<RcjMaterial>().Where(m => ids.Contains(m.ID));
            dbProject.UpdateCalculateRange(lst, args);
        }

        /// <summary>单个计算主材,参数不主材及跳过</summary>
        public void Material_Single(RcjMaterial material)
        {
            // Non-main materials are left untouched, including their Price.
            if (!material.IsMainMaterial) return;

            // FormualMap maps a field name to its formula definition; every entry is evaluated and
            // written back onto the material before the total price formula reads those fields.
            var map = dbProject.MaterFormulaManage.FormualMap;
            var type = material.GetType();

            //计算运输费用
            if (dbProject.PConfig.MaterialMasterCalculateMode == MaterialMasterCalculate.Estimate)
                calculate_materila_transportFee(material);

            // Transport fees are refreshed first in Estimate mode, so any formula field that reads
            // them sees current values.
            foreach (var item in map)
            {
                var dynamicFormula = item.Value;
                var formula = dynamicFormula.FlatFormula;
                //获取动态的属性值
                var val = get_material_dynamic_value1(material, dynamicFormula, map);

                // EndUser fields go to the formula manager's dynamic store as decimal; other
                // fields are set through reflection with a boxed decimal, so the named property
                // must exist and be decimal-typed for SetValue to succeed.
                if (dynamicFormula.EndUser) dbProject.MaterFormulaManage.SetOrAddDynamicFiledValue(material, dynamicFormula.FieldName, (decimal)val);
                else type.GetProperty(dynamicFormula.FieldName).SetValue(material, val);
            }
            // The total price formula is built the same way as a single field formula: the
            // distinct operand names of FormulaFlat are looked up in map, and their values fill
            // the positional placeholders of FormulaPlaceholder, so Distinct's order must match
            // the placeholder numbering; a name missing from map makes the dictionary indexer
            // throw.
            var mathanicalParam = dbProject.MaterFormulaManage.FormulaFlat.SplitOperationIgnoreNumber().Distinct()
                .Select(m => get_material_dynamic_value(material, map[m])).ToArray();

           var mathanicalFormula = string.Format(dbProject.MaterFormulaManage.FormulaPlaceholder, mathanicalParam);

            // The evaluated result is turned back into text and parsed; if parsing fails, TryParse
            // sets reVal to 0 and Price becomes 0.
            var pri = Convert.ToString(mathanicalFormula.Eval());

            decimal reVal = 0;
            decimal.TryParse(pri, out reVal);

            type.GetProperty("Price").SetValue(material, reVal);
        }
        #endregion


        #region ==材料公式API

        /// <summary>
        /// Returns one field's value as a boxed decimal. With UseFormula and a non-empty map, the
        /// flattened formula's distinct operands are read from the material and substituted
        /// positionally into MathematicalFormula before Eval; otherwise the field's own current
        /// value is parsed. Any unparsable result yields 0.
        /// </summary>
        private object get_material_dynamic_value1(RcjMaterial material, RcjMaterialMasterFormual dic, Dictionary<string, RcjMaterialMasterFormual> map)
        {
            var val = default(decimal);

            if (dic.UseFormula && map.Count != 0)
            {
                var mathanicalParam = dic.FlatFormula.SplitOperationIgnoreNumber().Distinct()
                    .Select(m => get_material_dynamic_value(material, map[m])).ToArray();

                var mathanicalFormula = string.Format(dic.MathematicalFormula, mathanicalParam);

                var pri = Convert.ToString(mathanicalFormula.Eval());
                decimal.TryParse(pri, out val);
            }
            else
            {
                decimal.TryParse(get_material_dynamic_value(material, dic).ToString(), out val);
            }
            return val;
        }

        /// <summary>
        /// EndUser decides the source: false reads a real property of the material, true reads the
        /// formula manager's per-material dynamic value.
        /// </summary>
        private object get_material_dynamic_value(RcjMaterial material, RcjMaterialMasterFormual dic)
        {
            if (!dic.EndUser) return get_value_material(material, dic.FieldName);
            else return get_value_dynamic(material, dic.FieldName);
        }

        /// <summary>
        /// The value is returned as its string form, which is what string.Format and
        /// decimal.TryParse consume later.
        /// </summary>
        private object get_value_material(RcjMaterial material, string name) => material.GetType().GetProperty(name).GetValue(material).ToString();

        private object get_value_dynamic(RcjMaterial material, string name) => dbProject.MaterFormulaManage.GetOrAddDynamicFiledValue(material, name);

        /// <summary>材料总价公式的攻平化处理</summary>
        public static string flat_materilMaster_formula(Dictionary<string, string> dic_formula, string format, string parent)
        {
            // Recursively inlines field formulas: each operand of format that has a non-blank
            // formula in dic_formula is replaced in parent by that formula in parentheses, and
            // that formula's own operands are then expanded the same way. Example: with {P: "A+B",
            // A: "C*2"}, format "P" and parent "P", parent becomes "(A+B)" and then "((C*2)+B)". A
            // null format ends the recursion, and operands without an entry stay as they are.
            if (format == null) return parent;
            //处理公式为空的情况
            var isNull = dic_formula.Where(m => string.IsNullOrWhiteSpace(m.Value)).Select(m => m.Key).ToArray();
            foreach (var item in format.SplitOperationIgnoreNumber())
            {
                var c = "";
                if (dic_formula.TryGetValue(item.Trim(), out c))
                {
                    if (!string.IsNullOrWhiteSpace(c)) parent = parent.SafeReplace(item, "(" + c + ")");
                    parent = flat_materilMaster_formula(dic_formula, c, parent);
                }
            }
            return parent;
        }

        #endregion

        /// <summary>计算材料预算运费</summary>
        private void calculate_materila_transportFee(RcjMaterial rcjMaterial)
        {
            // Per transport row, a LoadingRate of 0 is stored back as 1, and SubPrice is
            // recomputed only when distance and freight per km are both positive; otherwise the
            // row keeps its previous SubPrice. Example: 20 km, 1.5 per km and rate 0 give rate 1
            // and SubPrice 30.
            var lst = dbProject.dbCache.Items<RcjMaterialTransport>(m => m.RCJ_Material_ID == rcjMaterial.ID);
            foreach (var item in lst)
            {
                item.LoadingRate = item.LoadingRate == 0 ? 1 : item.LoadingRate;
                if (item.TransportationDistance > 0 && item.FreightPerKilometer > 0)
                {
                    item.SubPrice = item.TransportationDistance * item.FreightPerKilometer * item.LoadingRate;
                }
                item.FormulaDescription = $"{item.TransportationDistance}km x {item.FreightPerKilometer}元 x {item.LoadingRate}t.km";
            }
            // TransportFeePerTon sums every row's SubPrice and TransportFee scales it by
            // UnitGrossWeight; e.g. 30 per ton and weight 2.5 give 75.
            rcjMaterial.TransportFeePerTon = lst.Sum(m => m.SubPrice);
            rcjMaterial.TransportFee = rcjMaterial.TransportFeePerTon * rcjMaterial.UnitGrossWeight;
        }

        #region ==TDZB==

        /// <summary>Materila_Master和Materialgeneral类型转换</summary>
        public T Map<T>(object o) => dbProject.Map<T>(o);
        #endregion

        #region ==ZHJBRGF==
        /// <summary>计算机械</summary>
        public void Machine_CALL(CalculateArgs args)
        {
            dbProject.UpdateCalculateRange(Cache.Items<RcjMachine>(), args);
        }

        /// <summary>
        /// Rebuilds a machine's prices from its detail rows. Each detail's amount comes from
        /// ChangeFormula, its SubPrice and SubLimitPrice come from the unit's PercentValue of
        /// amount times Price and LimitPrice, and the SubPrices are summed per PriceType: type 0 is
        /// the base, types 1 and 2 give OneTotol and TwoTotol, and ThreeTotol is their sum times
        /// the configured coefficient.
        /// </summary>
        public void Machine_Single(RcjMachine row)
        {
            // Zeroing first means a machine with no details ends with every price, including
            // LimitPrice, at 0.
            SetRowZero(row);
            var lst = Cache.Items<RcjMachineDetail>().Where(m => (m.RCJ_Machine_ID == row.ID));
            foreach (var item in lst)
            {
                RcjBasePrice itemx = Cache.Item<RcjBasePrice>(item.DetailCode);
                // When the detail code matches a base price row, ChangeFormula is overwritten with
                // a divide by that row's Ratio, and ratios of 1 or less become a divide by 1.
                // Example: Ratio 4 gives "*1/4", so the evaluated amount is FAmount divided by 4.
                if (itemx != null) item.ChangeFormula = $"*1/{(itemx.Ratio <= 1 ? "1" : itemx.Ratio.ToString())}";
                item.SubAmount = item.ChangeFormula.Eval(item.FAmount);
                item.SubPrice = item.Unit.PercentValue(item.SubAmount * item.Price);
                item.SubLimitPrice = item.Unit.PercentValue(item.SubAmount * item.LimitPrice);
            }
            // PriceType values other than 0, 1 and 2 are grouped here but never read, so they add
            // nothing to Price.
            var sumItem = lst.GroupBy(m => m.PriceType).ToDictionary(m => m.Key, m1 => m1.Sum(c => c.SubPrice));

            row.Price = sumItem.ContainsKey(0) ? sumItem[0] : decimal.Zero;
            row.OneTotol = sumItem.ContainsKey(1) ? sumItem[1] : decimal.Zero;
            row.TwoTotol = sumItem.ContainsKey(2) ? sumItem[2] : decimal.Zero;
            // Price ends as the type 0 sum plus OneTotol and TwoTotol, without ThreeTotol.
            // Example: OneTotol 10, TwoTotol 5 and coefficient 0.2 give ThreeTotol 3, and a type 0
            // sum of 100 becomes Price 115.
            row.ThreeTotol = (row.OneTotol + row.TwoTotol) * dbProject.PConfig.ThreeTotolCoefficient;
            row.Price += row.OneTotol + row.TwoTotol;

            // The limit sum uses each detail's SubLimitPrice, falling back to SubPrice when that
            // is zero; LimitPrice is kept only when non-zero and different from Price, so 0 means
            // no separate limit price.
            var limiSum = lst.Sum(m => (m.SubLimitPrice == decimal.Zero ? m.SubPrice : m.SubLimitPrice));

            row.LimitPrice = limiSum == decimal.Zero || limiSum == row.Price ? decimal.Zero : limiSum;
        }
        private void SetRowZero(RcjMachine row)
        {
            row.OneTotol = 0.00M;
            row.TwoTotol = 0.00M;
            row.ThreeTotol = 0.00M;
            row.Price = 0.00M;
            row.LimitPrice = 0.00M;
        }
        #endregion

        #region ==项目包==
        public void Assort_CALL(CalculateArgs args)
        {
            dbProject.UpdateCalculateRange(Cache.Items<ProjAssort>(), args);
        }

        /// <summary>
        /// Package Price is the Digit of its details' SubPrice sum with DigitAssort; the limit
        /// total takes each detail's SubLimitPrice or, when that is zero, its SubPrice. Example:
        /// details (SubPrice 10, limit 0) and (SubPrice 20, limit 18) give Price 30 and LimitPrice
        /// 28, and LimitPrice stays 0 when the total is zero or equals Price.
        /// </summary>
        public void Assort_Single(ProjAssort row)
        {
            var lst = Cache.Items<ProjAssortDetail>().Where(m => (m.ASS_Assort_ID == row.ID));
            row.Price = lst.Sum(m => m.SubPrice).Digit(dbProject.PConfig.DigitAssort);
            var floorSum = lst.Sum(m => m.SubLimitPrice == decimal.Zero ? m.SubPrice : m.SubLimitPrice)
                .DigitAssort();
            row.LimitPrice = floorSum == decimal.Zero || floorSum == row.Price ? decimal.Zero : floorSum;
        }
        #endregion



        #region ==DFS==

        /// <summary>DFS 计算(类型， ?)</summary>
        public decimal DFS_CALL(MMMSA type, CalculateArgs args)
        {
            // Any MMMSA value other than Electric, Wind or Water returns 0 without calculating
            // anything.
            decimal res = 0;
            switch (type)
            {
                case MMMSA.Electric:
                    res = CALL_D(args);
                    break;
                case MMMSA.Wind:
                    res = CALL_F(args);
                    break;
                case MMMSA.Water:
                    res = CALL_S(args);
                    break;
            }
            return res;
        }
        /// <summary>DFS 计算 电</summary>
        public decimal CALL_D(CalculateArgs args)
        {
            // Prices each electric station. Machine TotalPrice and SubAmout are refreshed, their
            // sums are written into the station's cost and capacity parameters, and the station
            // price is temp0 and temp1, each passed through ToPercentage with its own share
            // parameter, summed, and then passed through ToPercentage with the station Ratio.
            decimal
              temp0 = default(decimal),
              temp1 = default(decimal);

            var lstStation = Cache.Items<DfsStation>(m => m.Type == MMMSA.Electric);
            foreach (var item in lstStation)
            {
                var lstMachine = Cache.Items<DfsMachine>(m => m.DFS_Station_ID == item.ID);

                foreach (var itm in lstMachine)
                {
                    itm.TotalPrice = itm.Price * itm.Amount;
                    itm.SubAmout = itm.TotalAmout * itm.Amount;
                }
                // Parameters are keyed by Name, and a duplicate name keeps its first row; every
                // key used below must exist for the station or the indexer throws
                // KeyNotFoundException. Writing through the dictionary changes the cached
                // DfsParameter objects themselves.
                var dic = Cache.Items<DfsParameter>(m => m.DFS_Station_ID == item.ID).GroupBy(m => m.Name)
                   .ToDictionary(m => m.Key, m1 => m1.First());

                dic["电_C_台时费用"].Value = lstMachine.Sum(m => m.TotalPrice);
                dic["电_C_发电机总量"].Value = lstMachine.Sum(m => m.SubAmout);

                // temp0 divides the base price by (1 - loss) once for each of the two loss
                // parameters and adds the maintenance parameter; if ToPercentage yields 0.05 and
                // 0.1, a base of 0.5 becomes about 0.585 before maintenance.
                temp0 = dic["电_D_基本电价"].Value / (1 - dic["电_D_输电损耗"].Value.ToPercentage())
                   / (1 - dic["电_D_变配电损耗"].Value.ToPercentage()) + dic["电_D_设施维修"].Value;
                // A zero generator total or output factor would divide by zero, so the generation
                // part is taken as 0 instead.
                if (dic["电_C_发电机总量"].Value == decimal.Zero || dic["电_C_出力系数"].Value == decimal.Zero)
                {
                    temp1 = decimal.Zero;
                }
                else
                {
                    // temp1 spreads the machine-hour cost over generator total times output
                    // factor, grosses it up for plant use and distribution loss, and adds cooling
                    // water and the same maintenance parameter used in temp0.
                    temp1 = dic["电_C_台时费用"].Value / (dic["电_C_发电机总量"].Value * dic["电_C_出力系数"].Value)
                            / (1 - dic["电_C_厂用电率"].Value.ToPercentage())
                            / (1 - dic["电_C_变配电损耗"].Value.ToPercentage()) + dic["电_C_循环冷却水"].Value + dic["电_D_设施维修"].Value;
                }
                item.Price = temp0.ToPercentage(dic["电_D_供电百分比"].Value) + temp1.ToPercentage(dic["电_C_发电百分比"].Value);
                item.Price = item.Price.ToPercentage(item.Ratio);
            }

            // Unless UseInputElectricPrice is set, the summed price of all electric stations is
            // pushed to the DFS material manager; the same sum is returned either way.
            if (!dbProject.PConfig.UseInputElectricPrice) dbProject.DFSMaterialManager.DfsUnionMaterial(MMMSA.Electric, lstStation.Sum(m => m.Price));
            return lstStation.Sum(m => m.Price);
        }

        /// <summary>DFS 计算 风</summary>
        public decimal CALL_F(CalculateArgs args)
        {
            // Wind follows CALL_D's flow with one formula: machine cost / (rated total * 60 *
            // utilisation factor) / (1 - loss) plus cooling water and maintenance. Example with a
            // zero loss term: cost 120, rated total 2 and factor 0.5 give 120 / 60 = 2 before the
            // added charges.
            var lstStation = Cache.Items<DfsStation>(m => m.Type == MMMSA.Wind);
            foreach (var item in lstStation)
            {
                var lstMachine = Cache.Items<DfsMachine>(m => m.DFS_Station_ID == item.ID);
                foreach (var itm in lstMachine)
                {
                    itm.TotalPrice = itm.Price * itm.Amount;
                    itm.SubAmout = itm.TotalAmout * itm.Amount;
                }
                var dic = Cache.Items<DfsParameter>(m => m.DFS_Station_ID == item.ID).GroupBy(m => m.Name)
                    .ToDictionary(m => m.Key, m1 => m1.First());

                dic["风_台时总费用"].Value = lstMachine.Sum(m => m.TotalPrice);
                dic["风_空压额定总量"].Value = lstMachine.Sum(m => m.SubAmout);
                // A zero rated total or factor gives price 0 instead of dividing by zero; the
                // Ratio step below still runs.
                if (dic["风_空压额定总量"].Value == decimal.Zero || dic["风_利用系数"].Value == decimal.Zero)
                {
                    item.Price = decimal.Zero;
                }
                else item.Price = dic["风_台时总费用"].Value / (dic["风_空压额定总量"].Value * 60 * dic["风_利用系数"].Value) / (1 - dic["风_损耗率"].Value.ToPercentage())
                    + dic["风_冷却水"].Value + dic["风_维修摊销费"].Value;

                item.Price = item.Price.ToPercentage(item.Ratio);
            }

            // Unless UseInputWindPrice is set, the summed wind price goes to the DFS material
            // manager; the sum is returned either way.
            if (!dbProject.PConfig.UseInputWindPrice) dbProject.DFSMaterialManager.DfsUnionMaterial(MMMSA.Wind, lstStation.Sum(m => m.Price));
            return lstStation.Sum(m => m.Price);
        }

        /// <summary>DFS 计算 水</summary>
        public decimal CALL_S(CalculateArgs args)
        {
            // Water matches the wind calculation without the factor of 60 and without a cooling
            // charge: cost / (capacity sum * energy factor) / (1 - loss) plus maintenance.
            var lstStation = Cache.Items<DfsStation>(m => m.Type == MMMSA.Water);
            foreach (var item in lstStation)
            {
                var lstMachine = Cache.Items<DfsMachine>(m => m.DFS_Station_ID == item.ID);
                foreach (var itm in lstMachine)
                {
                    itm.TotalPrice = itm.Price * itm.Amount;
                    itm.SubAmout = itm.TotalAmout * itm.Amount;
                }
                var dic = Cache.Items<DfsParameter>(m => m.DFS_Station_ID == item.ID).GroupBy(m => m.Name)
                    .ToDictionary(m => m.Key, m1 => m1.First());

                dic["水_台时总费用"].Value = lstMachine.Sum(m => m.TotalPrice);
                dic["水_额定容量之和"].Value = lstMachine.Sum(m => m.SubAmout);
                if (dic["水_额定容量之和"].Value == decimal.Zero || dic["水_能系数"].Value == decimal.Zero)
                {
                    item.Price = decimal.Zero;
                    //避免被0除法
                }
                else item.Price = dic["水_台时总费用"].Value / (dic["水_额定容量之和"].Value * dic["水_能系数"].Value)
                       / (1 - dic["水_损耗率"].Value.ToPercentage()) + dic["水_维修摊销费"].Value;

                item.Price = item.Price.ToPercentage(item.Ratio);
            }

            if (!dbProject.PConfig.UseInputWaterPrice) dbProject.DFSMaterialManager.DfsUnionMaterial(MMMSA.Water, lstStation.Sum(m => m.Price));
            return lstStation.Sum(m => m.Price);
        }
        #endregion

        #region ==纯人工==
        public void DayWork_CALL(CalculateArgs args)
        {
            dbProject.UpdateCalculateRange(Cache.Items<RcjDayWork>(), args);
        }

        /// <summary>
        /// FormatPrice is evaluated from the row mapped to FeeFormula, and SubPrice is the Digit of
        /// FormatPrice times Amount. When NotUseModuls is false, ChangeFormula is replaced by the
        /// configured formula for the row's GljType, and other types keep theirs; this assignment
        /// happens after FormatPrice has been evaluated in this call.
        /// </summary>
        public void CALL_DayWork(RcjDayWork row)
        {
            var feeObj = this.Map<FeeFormula>(row);
            row.FormatPrice = feeObj.EvalAmount();
            //判断是否指定费用模板或者跳过使用工料机编码计算
            if (!row.NotUseModuls)
            {
                switch (row.GljType)
                {
                    case GljType.人工: row.ChangeFormula = dbProject.PConfig.DayWorkManualFormula; break;
                    case GljType.机械: row.ChangeFormula = dbProject.PConfig.DayWorkMachineFormula; break;
                    case GljType.材料: row.ChangeFormula = dbProject.PConfig.DayWorkMaterialFormula; break;
                }
            }

            row.SubPrice = (row.FormatPrice * row.Amount).Digit();
            // The project day-work total is recomputed over every cached day-work row on each
            // single-row call.
            PInfo.RcjDayWork = Cache.Items<RcjDayWork>().Sum(m => m.SubPrice);
        }
        #endregion

        #region ==半费用==
        public void Semi_CALL(CalculateArgs args)
        {
            args = args ?? new CalculateArgs();
            //半费用包含模板
            var lst = Cache.Items<SemiUnivalent>().Where(f => DbProject.FeeDicCodes.Contains(f.FetchFeeID) && Cache.Items<SemFound>(c => c.SEM_Semi_ID == f.ID).Count() > 0);
            // Only semi rows whose fee ID is in DbProject.FeeDicCodes and that have at least one
            // found record are recalculated.
            dbProject.UpdateCalculateRange(lst, args);
            Console.WriteLine("Semi_CALL");
        }

        /// <summary>
        /// Prices one semi row: each found's items are refreshed, the found and its items are
        /// mapped to FeeFormula and calculated with the fee, and the found takes the resulting
        /// SubPrice. After all founds, the merged view is cached under the row ID and its SubPrice,
        /// converted from the first found's unit to the row unit, becomes the row Price.
        /// </summary>
        public void Semi_Single(SemiUnivalent row)
        {
            // Rows whose fee cannot be resolved, or that have no found records, keep their current
            // price and cached view.
            if (!DbProject.TryGetFee(row.FetchFeeID, out Fee fee)) return;
            var tFound = Cache.Items<SemFound>(c => c.SEM_Semi_ID == row.ID);
            if (tFound.Count() == 0) return;
            // One view is shared by all founds so that GetUnionView can build a single combined
            // result from them.
            CalculateView view = new CalculateView();
            foreach (var Found in tFound)
            {
                var childlist = Cache.Items<SemFoundItem>().Where(m => m.SEM_Semi_Found_ID == Found.ID);
                foreach (var itm in childlist)
                {
                    // Items are refreshed before mapping so the calculation receives their current
                    // SubAmount and SubPrice.
                    itm.SubAmount = itm.ChangeFormula.Eval(itm.FAmount).Digit(dbProject.PConfig.DigitSemiDetailAmount);
                    itm.SubPrice = itm.Price.GetSubPrice(itm.SubAmount, itm.Unit).Digit(dbProject.PConfig.DigitSemiDetailPrice);
                }
                var feeObj = this.Map<FeeFormula>(Found);
                var listItems = this.Map<List<FeeFormula>>(childlist);
                //得到计算类
                var calculate = view.Generate_calculate_single_found_and_details(fee, feeObj, listItems, Found, row.Unit);

                //处理数据
                Found.Price = calculate.Found.SubPrice.Digit();
                Found.CalculateData = calculate;

                calculate.Fqts.ToList().ForEach(fqt =>
                {
                    // Single throws if a calculated item's ID is missing from childlist or appears
                    // twice there; the calculated Price is written back and the subtotals
                    // recomputed from it with the semi digit settings.
                    var itm = childlist.Single(c => c.ID == fqt.Value.FItem.ID);
                    itm.Price = fqt.Value.FItem.Price.Digit(dbProject.PConfig.DigitSemiDetailPrice);
                    itm.SubPrice = fqt.Value.FItem.Price.Digit(dbProject.PConfig.DigitSemiDetailPrice);
                    itm.SubAmount = itm.ChangeFormula.Eval(itm.FAmount).Digit(dbProject.PConfig.DigitSemiDetailAmount);
                    itm.SubPrice = itm.Price.GetSubPrice(itm.SubAmount, itm.Unit).Digit(dbProject.PConfig.DigitSemiDetailPrice);
                });
            }

            view.GetUnionView();

            // The cache entry keyed by FeeFormula's type name and the row ID receives
            // InvCalculateView of the merged view.
            Cache.AddListToSingle(typeof(FeeFormula).FullName, row.ID, view.UnionView.InvCalculateView());

            // The first found in cache order supplies the source unit; tFound is non-empty here
            // because of the earlier return, and the result is converted RightToLeft into
            // row.Unit.
            var findexx = tFound.First();
            var decimal_price = view.UnionView.Found.SubPrice;
            var ret_decimal = findexx?.Unit;
            row.Price = UnitHelp.Convert(decimal_price, ret_decimal, row.Unit, ConvertOpearte.RightToLeft).Digit(dbProject.PConfig.DigitSemi);
            Console.WriteLine("Semi_Single" + row.Name);
        }

        #endregion

        #region ==ProjInventory====
        private ProjectConfig PConfig => ProjectBase.Instance.DbProject.PConfig;
        private ProjectInfo PInfo => ProjectBase.Instance.DbProject.PInfo;
        
        /// <summary>
        /// Created on first read with a 500 ms delay; its callback sends NotifySomething.VmRef to
        /// NotifyClient. InvDetail_Single calls Notify on every visit, including each recursive
        /// parent step.
        /// </summary>
        public DelayNotify DelayInvGroup_Cal => delayNotify ?? (delayNotify = new DelayNotify(TimeSpan.FromMilliseconds(500), true, () =>
                                                             {
                                                                 NotifyClient.Notify(NotifySomething.VmRef, null);
                                                             }));

        /// <summary>计算项目清单-全部</summary>
        public void InvDetail_ALL(CalculateArgs cArgs = null)
        {
            Stopwatch st = new Stopwatch();
            st.Start();
            st.Stop();


            // A missing cArgs is replaced with a default instance, but InvDetail_Single reads
            // SourceTree, RefeTree and SuperForTree from it, so those trees must be usable.
            cArgs = cArgs ?? new CalculateArgs();
            // Each given node is recalculated together with all its ancestors, so an ancestor
            // shared by several nodes is recalculated once per node.
            foreach (var dateNode in dbProject.LastNode_In_GivenSet())
            {
                InvDetail_Single(dateNode, cArgs);

            }
            Console.WriteLine("ProjInventory_CALL");
        }

        /// <summary>
        /// Recalculates one inventory row and then its ancestors: its fee price first, then the
        /// rows that reference it, then its own totals, and finally the same method on its parent,
        /// so the walk ends at the root.
        /// </summary>
        public void InvDetail_Single(InvDetail row, CalculateArgs cArgs)
        {
            TreeNode<InvDetail> rowTreeNode = cArgs.SourceTree.TreeMap[row.ID];
            if (DbProject.TryGetFee(row.FetchFeeID, out Fee fee))
            {
                var tFound = Cache.Items<InvFound>(c => c.INV_Detail_ID == row.ID);
                // A row whose fee resolves to null or that has no found records returns here,
                // skipping reference copying, totals, the parent walk and the notification.
                if (fee == null || tFound.Count() == 0) return;
                Inv_FetchFee(fee, row, tFound);
            }

            if (cArgs.RefeTree.TreeMap.TryGetValue(row.ID, out var refeTreeNode))
            {
                // If the row's reference node is a leaf, its parent becomes the source; every
                // other node under the source takes the source's ID as Reference plus its Price
                // and DrivePrice.
                var parent = refeTreeNode.HasChildren ? refeTreeNode : refeTreeNode.Parent;
                //项目引用提取费用
                parent.Traverse(m =>
                {
                    var iv = m.Value;
                    if (iv.ID != parent.Value.ID)
                    {
                        iv.Reference = parent.Value.ID;

                        iv.Price = parent.Value.Price;
                        iv.DrivePrice = parent.Value.DrivePrice;

                        // Recursive true makes each copied node also refresh every ancestor in the
                        // source tree.
                        Inv_calculate_own_total_and_parentNode(iv, cArgs.SourceTree.TreeMap[iv.ID], cArgs, true);

                    }
                });
            }

            //项目清单路径计算
            Inv_calculate_own_total_and_parentNode(row, rowTreeNode, cArgs);
            // Recursing on the parent repeats fee fetching and reference copying for each
            // ancestor, not only the total roll-up.
            if (rowTreeNode.HasParent && rowTreeNode.Parent.HasValue) InvDetail_Single(rowTreeNode.Parent.Value, cArgs);

            DelayInvGroup_Cal.Notify();
        }


        /// <summary>本节点Total的计算及父节点节点值的更新</summary>
        private void Inv_calculate_own_total_and_parentNode(InvDetail row, TreeNode<InvDetail> node, CalculateArgs cArgs, bool Recursive = false)
        {
            // A parent's Price, DrivePrice and FixturePrice are replaced by the sums of its
            // children's totals, so children must be current first; a leaf keeps its own prices.
            if (node.HasChildren)
            {
                var childrens = node.Children.Select(m => m.Value).Cast<InvDetail>();
                row.Price = childrens.Sum(m => m.Total);
                row.DrivePrice = childrens.Sum(m => m.DriveTotal);
                row.FixturePrice = childrens.Sum(m => m.FixtureTotal);

            }
            // Totals are the prices times the ParentNodeSumMode factor. Example: a leaf with
            // amount 3 and Price 50 gets Total 150; a parent whose children total 200, with amount
            // 0 in Default mode, gets 200.
            var sumMode = ParentNodeSumMode(node);

            row.Total = sumMode * row.Price;
            row.DriveTotal = sumMode * row.DrivePrice;
            row.FixtureTotal = sumMode * row.FixturePrice;

            //虚拟参数引用
            RefAmount(row, cArgs);
            // The building and installation sums and the equipment figure are recomputed over the
            // whole cache on every call, so each step of an upward walk rescans all inventory
            // rows; the equipment figure is the DrivePrice of the first InvMaster row, or 0.
            PInfo.JianZhuFeiHeJi = dbProject.dbCache.Items<InvDetail>().Where(m => ja(m, "建筑")).Sum(m => m.Total);
            PInfo.AnZhuangFeiHeJi = dbProject.dbCache.Items<InvDetail>().Where(m => ja(m, "安装")).Sum(m => m.Total);
            PInfo.SheBeiFeiHeJi = dbProject.dbCache.Items<InvDetail>().FirstOrDefault(m => m.InvType == InvDetail.INVType.InvMaster)?.DrivePrice ?? 0;

            if (Recursive)
            {
                // Ancestors are refreshed here only when Recursive is set; the normal path reaches
                // them through InvDetail_Single's own parent recursion.
                if (node.HasParent && node.Parent.HasValue) Inv_calculate_own_total_and_parentNode(node.Parent.Value, node.Parent, cArgs, Recursive);
            }
        }


        /// <summary>解析树节点模式计算模型父节点</summary>
        private decimal ParentNodeSumMode(TreeNode<InvDetail> node)
        {

            // Leaf rows use their evaluated amount as the factor, even when it is 0. Parent rows
            // use 1 unless the Default sum mode is configured, in which case they use their
            // amount, with 0 treated as 1. A percent amount scales the factor by 0.01, so a leaf
            // amount of 15 marked as percent gives 0.15.
            decimal res = node.Value.EvalAmount, sumMode = decimal.One;
            if (node.HasChildren)
            {
                if (PConfig.InvDetailSum == InvDetailSumMode.Default) sumMode = res == 0 ? 1 : res;
                else sumMode = 1;
            }
            else sumMode = res;

            sumMode = node.Value.IsAmountPercent ? sumMode * (decimal)(0.01) : sumMode;
            return sumMode;
        }

        /// <summary>
        /// Same found and item calculation as Semi_Single without the Digit calls. The merged view
        /// is cached under the row ID, and its price is converted from the unit of the found with
        /// the lowest ODR to the row unit to become invDetail.Price.
        /// </summary>
        private void Inv_FetchFee(Fee fee, InvDetail invDetail, IEnumerable<InvFound> invFounds)
        {
            CalculateView view = new CalculateView();
            foreach (var Found in invFounds)
            {
                var founditems = Cache.Items<InvFoundItem>().Where(m => m.INV_Found_ID == Found.ID);
                // When a found's unit contains "%", each of its items is priced at the row's
                // DrivePrice as it stands at this moment, with unit "%", before amounts and
                // subprices are refreshed.
                if (!string.IsNullOrEmpty(Found.Unit) && Found.Unit.Contains("%"))
                {
                    foreach (var itm in founditems)
                    {
                        itm.Price = invDetail.DrivePrice;
                        itm.Unit = "%";
                    }
                }
                foreach (var itm in founditems)
                {
                    itm.SubAmount = itm.ChangeFormula.Eval(itm.FAmount);
                    itm.SubPrice = itm.Price.GetSubPrice(itm.SubAmount, itm.Unit);
                }

                var feeObj = this.Map<FeeFormula>(Found);
                var listItems = this.Map<List<FeeFormula>>(founditems);

                var calculate = view.Generate_calculate_single_found_and_details(fee, feeObj, listItems, Found, invDetail.Unit);
                //处理数据
                Found.Price = calculate.Found.SubPrice;
                Found.CalculateData = calculate;

                calculate.Fqts.ToList().ForEach(fqt =>
                {
                    var itm = founditems.Single(c => c.ID == fqt.Value.FItem.ID);
                    itm.Price = fqt.Value.FItem.Price;
                    itm.SubPrice = fqt.Value.FItem.Price;
                    itm.SubAmount = itm.ChangeFormula.Eval(itm.FAmount);
                    itm.SubPrice = itm.Price.GetSubPrice(itm.SubAmount, itm.Unit);
                });
            }
            //分解根基
            view.GetUnionView();
            //覆盖值
            Cache.AddListToSingle(typeof(FeeFormula).FullName, invDetail.ID, view.UnionView.InvCalculateView());

            // invFounds is non-empty here because InvDetail_Single returns before calling this
            // when there are no founds.
            var findexx = invFounds.OrderBy(mm => mm.ODR).First();
            var decimal_price = view.UnionView.Found.SubPrice;
            var ret_decimal = findexx?.Unit;
            var ret_string = invDetail.Unit;
            var decimal_result = UnitHelp.Convert(decimal_price, ret_decimal, ret_string, ConvertOpearte.RightToLeft);
            invDetail.Price = decimal_result;

            Console.WriteLine("ProjInventory_Single" + invDetail.Name);
        }
        /// <summary>引用参数递归</summary>
        private void RefAmount(InvDetail row, CalculateArgs cArgs)
        {
            // Locates the row's node in SuperForTree by ID, where First throws if it is absent;
            // when HasA is set, the node's Amount is replaced by the SuperFormula in its Tag, and
            // each child is handled the same way, so every child call flattens the whole tree
            // again.
            var tree = cArgs.SuperForTree.FlattenNode().First((m => m.HasValue && m.Value.ID == row.ID));
            var hasChild = tree.HasChildren;
            if (tree.Value.HasA)
            {
                tree.Value.Amount = (tree.Tag as SuperFormula).RefAmount();
            }
            foreach (var item in tree.Children)
            {
                RefAmount(item.Value, cArgs);
            }

        }

        /// <summary>
        /// Matches when JianAnFeiLei is non-empty and a substring of the category text, so a value
        /// equal to the category word counts.
        /// </summary>
        Func<InvDetail, string, bool> ja = (j, a) => !string.IsNullOrEmpty(j.JianAnFeiLei) && a.Contains(j.JianAnFeiLei);
        #endregion
    }
}
