/*
 * Builds fee calculations for single found items and merges them into one combined view.
 * Generate_calculate_single_found_and_details sets up a CalculateData from a fee, a group row,
 * detail rows and an IFound. It adds price-difference rows for limited resources, evaluates the
 * fee formula rows, and appends the result to AllCalculateDatas. UnionView lazily clones the first
 * entry and folds the other entries' details into it. GetUnionView then merges FQT rows,
 * re-evaluates formulas on that merged tree and returns it. Every Generate call for a set must
 * therefore come before the first UnionView read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using AlriVik.Infrastucture;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using DevExpress.Mvvm.Native;
using AlriVik.Infrastucture.Utility;

namespace ZALRIZA.AppBase.Common.Calculate
{
    public class CalculateView
    {
        /// <summary>
        /// Cached merged view. Once set, it is returned as is, so entries added to
        /// AllCalculateDatas afterwards are not folded in.
        /// </summary>
        private CalculateData _UnionView;

        public T Map<T>(object o)
        {
            return dbProject.Map<T>(o);
        }

        /// <summary>
        /// Read from the ProjectBase singleton on every access, so the mapper, database and cache
        /// below follow the current project.
        /// </summary>
        private ProjectBase ProjectBase => ZALRIZA.AppBase.ProjectBase.Instance;

        private DbProject dbProject => ProjectBase.DbProject;

        private DbCache DbCache => dbProject.dbCache;

        public CalculateData UnionView
        {
            get
            {
                if (_UnionView != null)
                {
                    return _UnionView;
                }
                // Needs at least one entry, since First throws InvalidOperationException on an
                // empty list. Fee and Found go in through Clone, while IFound and the master unit
                // are passed as they are.
                CalculateData cal = AllCalculateDatas.First();
                _UnionView = new CalculateData(cal.Fee.Clone(), cal.Found.Clone(), cal.IFound, cal.MasterUnit);
                // The first entry's tree children are cloned and converted with their own
                // CalculateData before IniData loads them into the union.
                var l = cal.TreeFoundChilds.Select(m => m.Clone().ToFeeItemCore(m.CalculateData)).ToList();
                _UnionView.IniData(l);
                // Formula rows restart from their raw Formula text, because calculateFormat fills
                // FormulaRes by replacing row names with numbers.
                _UnionView.TreeFoundChilds.ForEach(m =>
                {
                    if (m.IsFeeFormula)
                    {
                        m.FormulaRes = m.Formula;
                    }
                });

                // Later entries are merged by detail key. Example: a union row with SubAmount 2,
                // and another entry's Amount 3 at Price 10, gives SubAmount 5 and SubPrice 50
                // before the getters round.
                AllCalculateDatas.Skip(1).ToList().ForEach(itemTree =>
                {
                    foreach (var d in itemTree.DicAllDetails)
                    {
                        if (_UnionView.DicAllDetails.ContainsKey(d.Key))
                        {
                            FeeFormula fm = _UnionView.DicAllDetails[d.Key].FItem;
                            // FQT rows are not summed here; GetUnionView merges them through
                            // FqtCalculate.
                            if (!d.Value.IsFqt)
                            {
                                fm.SubAmount = fm.SubAmount + d.Value.FItem.Amount;
                                fm.SubPrice = fm.SubAmount * fm.Price;
                                fm.SubLimitPrice = fm.SubAmount * fm.LimitPrice;
                            }
                        }
                        else
                        {
                            // Details the union lacks are added as clones with a new ID from
                            // GenerateCode.
                            FeeFormula fm = d.Value.FItem.Clone();
                            fm.ID = GenerateCode.GuidMumber;
                            _UnionView.AddFeeChild(new[] { fm.ToFeeItemCore(_UnionView) });
                        }
                    }
                });
                return _UnionView;
            }
        }

        /// <summary>
        /// Steps run in this order: detail subprices first, then limit-price rows derived from the
        /// base details, then the formula pass and UseFormulaSum. The finished data is appended to
        /// AllCalculateDatas, which UnionView reads.
        /// </summary>
        public CalculateData Generate_calculate_single_found_and_details(Fee fee, FeeFormula group, List<FeeFormula> details, IFound fc, string masterUnit)
        {
            CalculateData cData = new CalculateData(fee, group, fc, masterUnit);

            cData.IniData(null, details);
            cData.calculate_foundDetails_subPrice();
            List<FeeFormula> limitPirce = this.calculate_limit_pirce(cData.BaseDetails.ToList(), cData);
            cData.AddFeeChild(limitPirce.Select(m => m.ToFeeItemCore(cData)));
            List<FeeItemCore> mcf = cData.TreeFoundChilds.Where(m => m.IsFeeFormula).ToList();
            calculateFormat(mcf, cData.TreeFoundNode, cData);
            cData.UseFormulaSum();
            AllCalculateDatas.Add(cData);

            return cData;
        }

        /// <summary>
        /// For each FQT row of the union, FqtCalculate runs in Merg mode over the FQT rows of every
        /// entry. Then the union's formula rows are re-evaluated, and the found takes the first
        /// entry's unit with Amount and SubAmount set to 0.
        /// </summary>
        public CalculateData GetUnionView()
        {
            IEnumerable<FeeItemCore> all_fqts = AllCalculateDatas.SelectMany(f => f.Fqts.Values);
            UnionView.Fqts.Values.Select(m => new FqtCalculate(m)).ToList().ForEach(m =>
            {
                m.Calculate(FqtCalculate.CalculateType.Merg, all_fqts);
            });
            List<FeeItemCore> mcf = UnionView.TreeFoundChilds.Where(m => m.IsFeeFormula).ToList();
            calculateFormat(mcf, UnionView.TreeFoundNode, UnionView);
            UnionView.Found.Unit = AllCalculateDatas.First().Found.Unit;
            UnionView.Found.Amount = 0;
            UnionView.Found.SubAmount = 0;

            UnionView.UseFormulaSum();

            return UnionView;
        }

        /// <summary>
        /// Collects price-difference rows for limited resources into cData.limts, keyed by resource
        /// code, and returns all of them. Manual and material rows produce a row directly. Machine,
        /// assort and semi rows expand into their limited sub-details, whose ChangeFormula scales
        /// the sub-detail quantity by the parent's evaluated amount, and then recurse. Because the
        /// dictionary is shared across the recursion, a code reached twice keeps one row.
        /// </summary>
        private List<FeeFormula> calculate_limit_pirce(List<FeeItemCore> source, CalculateData cData)
        {
            foreach (var rcj in source)
            {
                var isLimit = LimitPriceConvert.IsLimit(dbProject, rcj.RcjCode);
                if (isLimit)
                {
                    switch (rcj.FItem.DataType)
                    {
                        case MMMSA.Manual:
                        case MMMSA.Material:
                            {
                                FeeFormula knowFeeFormula = null;
                                // A repeated code extends the existing ChangeFormula. Example: a
                                // row first created with '0.5*4' and reached again with amount 2
                                // ends as '0.5*4+2'.
                                if (cData.limts.TryGetValue(rcj.RcjCode, out knowFeeFormula))
                                {
                                    knowFeeFormula.ChangeFormula += "+" + rcj.FItem.EvalAmount().ToString();
                                }
                                else
                                {
                                    // A new row clones the detail with a fresh ID and FreeBase 价差.
                                    // Its Price is the mapped price minus the mapped limit price,
                                    // both converted by UnitHelp.Convert against the mapped row's
                                    // unit; e.g. 12 and 10 give 2.
                                    RCJAUnionlView u = DbProjectMapView.GetMapRow(dbProject, rcj.RcjCode);
                                    var price = UnitHelp.Convert(u.Price, rcj.Unit, u?.Unit, ConvertOpearte.LeftToRight);
                                    var limitPirce = UnitHelp.Convert(u.LimitPrice, rcj.Unit, u?.Unit, ConvertOpearte.LeftToRight);
                                    FeeFormula subFormula = rcj.Clone();
                                    subFormula.ID = GenerateCode.GuidMumber;
                                    subFormula.FreeBase = (long)GljType.价差;
                                    subFormula.Price = price - limitPirce;
                                    cData.limts.Add(rcj.RcjCode, subFormula);
                                }

                                break;
                            }
                        case MMMSA.Machine:
                            {
                                // Only sub-details whose own code is limited are loaded. Amount
                                // and SubAmount are zeroed, leaving the quantity to ChangeFormula;
                                // e.g. detail amount 0.5 under a machine amount of 4 gives
                                // '0.5*4'.
                                var machineDetails = Map<List<FeeFormula>>(DbCache.Items<RcjMachineDetail>(m => m.RCJ_Machine_ID == rcj.RcjCode &&
                                LimitPriceConvert.IsLimit(dbProject, m.DetailCode)));
                                machineDetails.ForEach(m => {

                                    m.ChangeFormula = m.Amount.ToString() + "*" + rcj.FItem.EvalAmount().ToString();
                                    m.Amount = 0;
                                    m.SubAmount = 0;
                                });

                                calculate_limit_pirce(machineDetails.ToFeeItemCores(cData), cData);
                                break;
                            }
                        case MMMSA.Assort:
                            {
                                // Assort details use their evaluated amount, not the raw Amount,
                                // in the product.
                                var rcjDetails = Map<List<FeeFormula>>(DbCache.Items<ProjAssortDetail>(m => m.ASS_Assort_ID == rcj.RcjCode
                                && LimitPriceConvert.IsLimit(dbProject, m.DetailCode)));
                                rcjDetails.ForEach(m => {
                                    m.ChangeFormula = m.EvalAmount().ToString() + "*" + rcj.FItem.EvalAmount().ToString();
                                    m.Amount = 0;
                                    m.SubAmount = 0;
                                });

                                calculate_limit_pirce(rcjDetails.ToFeeItemCores(cData), cData);
                                break;
                            }

                        case MMMSA.Semi:
                            {
                                // Semi items go one level deeper: each found of the semi
                                // contributes its limited items, with found.Amount taken as a
                                // percentage. Example: item 2, found 50, parent 3 gives
                                // '2*50/100*3'.
                                DbCache.Items<SemFound>(m => m.SEM_Semi_ID == rcj.RcjCode).ToList().ForEach(found =>
                                {
                                    var detils = Map<List<FeeFormula>>(
                                    DbCache.Items<SemFoundItem>(m => m.SEM_Semi_Found_ID == found.ID &&
                                        LimitPriceConvert.IsLimit(dbProject, m.DetailCode)));
                                    detils.ForEach(m => {
                                        m.ChangeFormula = m.EvalAmount().ToString() + "*" + found.Amount.ToString() + "/100*" + rcj.FItem.EvalAmount().ToString();
                                        m.Amount = 0;
                                        m.SubAmount = 0;
                                    });
                                    calculate_limit_pirce(detils.ToFeeItemCores(cData), cData);
                                });
                                break;
                            }
                    }
                }
            }

            cData.limts.Values.ToList().ForEach(m=> {
                m= m.GetSubPrice();
            });

            return cData.limts.Values.ToList();
        }

        /// <summary>
        /// The first pass sets each group row with children to the sum of its children's SubPrice
        /// and marks it calculated. Formula rows are zeroed and marked uncalculated so the second
        /// pass evaluates them again. Row names key the lookup, so two formula rows with the same
        /// name make ToDictionary throw.
        /// </summary>
        private void calculateFormat(List<FeeItemCore> mcf, TreeNode<FeeItemCore> nodeFound, CalculateData cdata)
        {
            cdata.TreeFoundNode.FlattenNode().ForEach(v =>
            {
                if (v.HasChildren && v.Value.IsFeeGljGroup)
                {
                    v.Value.FItem.SubPrice = v.Children.Sum(vv => vv.Value.SubPrice);
                    v.Value.isCal = true;
                }
                else if ( v.Value.IsFeeFormula)
                {
                    v.Value.FItem.SubPrice = 0;
                    v.Value.isCal = false;
                }
            });

            var map1 = mcf.ToDictionary(m => m.FItem.Name);
            nodeFound.TraverseHasValue(node =>
            {
                if (node.Value.FItem.IsFeeFormula && !string.IsNullOrEmpty(node.Value.Formula))
                {
                    var feeFormula = node.Value;
                    calculateFormat(map1, feeFormula);
                }
            });
        }

        /// <summary>
        /// Evaluates one formula row and returns its SubPrice, computing referenced rows first.
        /// Calculated rows and group rows return their stored SubPrice rounded by Digit, which
        /// stops repeated work. Formula tokens that match a row name are replaced in FormulaRes by
        /// that row's SubPrice; other tokens stay as written.
        /// </summary>
        private decimal calculateFormat(Dictionary<string, FeeItemCore> FMap, FeeItemCore mf)
        {
            if (mf.isCal || mf.FItem.IsFeeGljGroup)
            {
                return mf.SubPrice.Digit();
            }
            foreach (string k in mf.Formula.SplitOperationIgnoreNumber())
            {
                if (FMap.TryGetValue(k.Trim(), out FeeItemCore fm))
                {
                    if (fm.isCal)
                    {
                        mf.FormulaRes = mf.FormulaRes.SafeReplace(k, fm.SubPrice.ToString());
                    }
                    else
                    {
                        var subPirce = calculateFormat(FMap, fm);
                        mf.FormulaRes = mf.FormulaRes.SafeReplace(k, subPirce.ToString());
                    }
                }
            }

            try
            {
                // A '%' unit makes the formula a base: Price 1200 with Ratio 5 gives SubPrice 60.
                // An empty FormulaRes evaluates as 0.
                if (mf.FItem.Unit.Trim() == "%")
                {

                    mf.FItem.Price = (string.IsNullOrEmpty(mf.FormulaRes) ? "0" : mf.FormulaRes).Eval();
                    mf.FItem.SubPrice = (mf.FItem.Price * mf.FItem.Ratio * 0.01m);
                }
                else
                {
                    mf.FItem.SubPrice = (string.IsNullOrEmpty(mf.FormulaRes) ? "0" : mf.FormulaRes).Eval();
                }
            }
            catch (Exception ex)
            {
                // Any exception in the evaluation, including a null Unit, leaves Price and
                // SubPrice at 0.
                mf.FItem.Price = 0;
                mf.FItem.SubPrice = 0;
            }
            // The row is marked calculated even after a failure, so later references reuse its
            // value instead of evaluating it again.
            mf.isCal = true;
            return mf.SubPrice;
        }

        /// <summary>
        /// Entries in the order Generate added them; the first one seeds UnionView.
        /// </summary>
        public List<CalculateData> AllCalculateDatas { get; set; } = new List<CalculateData>();
    }
}
