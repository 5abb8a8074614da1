/*
 * Holds the fee-item tree for one quota row (Found) under a Fee and computes its prices.
 * TreeMaster is the root, TreeFoundNode wraps Found, and fee rows hang beneath it. IniData must
 * run first, because every tree-based member dereferences TreeFoundNode. The detail dictionaries
 * and the grouped sums are LINQ properties recomputed from the tree on each access, so they always
 * reflect current row state. calculate_foundDetails_subPrice reprices the detail rows,
 * UseFormulaSum writes the totals back to Found, and InvCalculateView picks the printable rows and
 * renumbers their codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.DbCore;
using System.Reactive;
using System.Windows;
using AlriVik.Infrastucture;
using DevExpress.Mvvm.Native;

namespace ZALRIZA.AppBase.Common.Calculate {
    public class CalculateData {
        private ProjectBase ProjectBase => ProjectBase.Instance;
        public DbProject dbProject => ProjectBase.DbProject;
        public DbCache DbCache => dbProject.dbCache;
        public TreeNode<FeeItemCore> TreeMaster { get; private set; }
        public TreeNode<FeeItemCore> TreeFoundNode { get; private set; }
        /// <summary>
        /// Flattening TreeFoundNode and skipping the first value drops the node's own value, the
        /// found row, leaving only its descendants.
        /// </summary>
        public IEnumerable<FeeItemCore> TreeFoundChilds => TreeFoundNode.FlattenValue().Skip(1);
        public IFound IFound { get; private set; }
        public Fee Fee { get; set; }
        public FoundCore FC { get; set; }
        /// <summary>
        /// 造价定额
        /// </summary>
        public FeeFormula Found { get; set; }

        public IEnumerable<FeeItemCore> BaseDetails => TreeFoundChilds.Where(m => !m.IsFeeFormula);

        /// <summary>
        /// ToDictionary throws ArgumentException if two detail rows share a Key, i.e. the same
        /// FreeBase and RcjCode.
        /// </summary>
        public Dictionary<string, FeeItemCore> DicAllDetails => BaseDetails.ToDictionary(m => m.Key);
        /// <summary>
        /// Holds the same non-formula rows as BaseDetails, minus FQT rows. These are the rows
        /// repriced in calculate_foundDetails_subPrice.
        /// </summary>
        public Dictionary<string, FeeItemCore> Rcjs => TreeFoundChilds.Where(m => !m.FItem.IsFeeFormula && !m.IsFqt).Select(m => m).ToDictionary(m => m.Key);
        /// <summary>
        /// FQT rows are ordered by how many '+'-separated terms their formula has, then keyed by
        /// RcjCode. A repeated RcjCode throws.
        /// </summary>
        public Dictionary<string, FeeItemCore> Fqts => BaseDetails.Where(m => m.IsFqt).OrderBy(m => m.FqtOpreateChars.Count()).ToList().ToDictionary(m => m.FItem.RcjCode);

        /// <summary>
        /// 不包含分取
        /// </summary>
        public Dictionary<long, decimal> excludeFqt
            => BaseDetails.Where(m => !m.IsFqt && !(m.FItem.DataType == MMMSA.Semi)).GroupBy(m => m.FItem.FreeBase).ToDictionary(m => m.Key, m => m.Sum(c1 => c1.SubPrice));
        /// <summary>
        /// 包含分取
        /// </summary>
        public Dictionary<long, decimal> includeFqt
            => BaseDetails.Where(m => !(m.FItem.DataType == MMMSA.Semi)).GroupBy(m => m.FItem.FreeBase).ToDictionary(m => m.Key, m => m.Sum(c1 => c1.SubPrice));

        public string MasterUnit { get; private set; }
        public Dictionary<string, FeeFormula> limts { get; set; } = new Dictionary<string, FeeFormula>();
        /// <summary>
        /// Only stores inputs and creates an empty root. The tree stays unbuilt until IniData is
        /// called.
        /// </summary>
        public CalculateData(Fee Fee, FeeFormula Found, IFound fc, string masterUnit) {
            TreeMaster = new TreeNode<FeeItemCore>();
            this.Fee = Fee;
            IFound = fc;
            FC = new FoundCore(fc);
            this.Found = Found;
            MasterUnit= masterUnit;
        }
        public void IniData(List<FeeItemCore> fees, List<FeeFormula> foundDetails = null) {
            // When no list is passed, the Fee's rows are loaded from the cache, wrapped and
            // ordered by ODR. A row is placed under the TreeMap entry named by its PID, so parents
            // must come before their children in this order.
            fees = fees ?? dbProject.Map<List<FeeFormula>>(DbCache.Items<FeeItem>(m => m.Fee_ID == Fee.ID))
                .Select(m => m.ToFeeItemCore(this)).OrderBy(m => m.FItem.ODR).ToList();
            var fs = fees;

            TreeFoundNode = TreeMaster.AddChild(Found.ToFeeItemCore(this), null);
            // Rows with an empty PID go directly under the found node; all others go under their
            // mapped parent.
            TreeItemCoreAddChilds(fs, v => string.IsNullOrEmpty(v.FItem.PID) ? TreeFoundNode : TreeMaster.TreeMap[v.FItem.PID]);
            // The null check is needed because the root node carries no value. Every formula row,
            // at any depth, starts with SubAmount equal to its Ratio.
            TreeMaster.Root.FlattenValue().Where(m => m != null && m.FItem.IsFeeFormula).ForEach(m => { m.FItem.SubAmount = m.FItem.Ratio; });
            var fds = foundDetails?.Select(m => m.ToFeeItemCore(this));
            // With no found details this becomes empty, and AddFeeChild adds nothing.
            fds = fds ?? Enumerable.Empty<FeeItemCore>();
            AddFeeChild(fds);
            if (foundDetails!=null){
                // This rewrites Formula on the FeeFormula objects after they were wrapped.
                // FeeItemCore.Formula reads through FItem and sees the change, but FormulaRes
                // keeps the value captured at construction.
                IniFqtJiShu(foundDetails);
                BaseDetails.Select(f => new { f, ff = DbCache.Item<RcjBasePrice>(f.FItem.RcjCode) }).Where(a => a.ff != null && a.ff.JiShu != "0").Select(a => a.f).ToList();
            }
        }

        void TreeItemCoreAddChilds(IEnumerable<FeeItemCore> values, Func<FeeItemCore, TreeNode<FeeItemCore>> whoIsParent = null) {
            values.ToList().ForEach(value =>{
                var parent = whoIsParent(value);
                // Each row's PID is rewritten to its actual parent's ID. Under the value-less
                // root, the PID becomes null.
                parent.AddChild(value, null).Value.FItem.PID = parent.Value?.FItem.ID;
            });
        }

        /// <summary>
        /// Each item joins the first group row under the found node with the same FreeBase, or sits
        /// directly under the found node if there is none. Its index comes from sorting codes:
        /// existing children "A01" and "C03" with new "B02" sort to A01, B02, C03, giving index 1.
        /// This assumes the existing children are already in code order.
        /// </summary>
        public void AddFeeChild(IEnumerable<FeeItemCore> feeItems) {
            foreach (var item in feeItems) {
                var group = TreeFoundNode.FlattenNode().Skip(1).FirstOrDefault(m => m.Value.FItem.IsFeeGljGroup && m.Value.FItem.FreeBase == item.FItem.FreeBase);
                if (group != null) {
                    var index = group.Children.Select(m => m.Value.RcjCode).Concat(new[] { item.RcjCode }).OrderBy(m => m).ToList().IndexOf(item.RcjCode);
                    item.PID = group.Value.ID;
                    TreeMaster.InsertChild(group, item, index);
                    // The group total gains the item's SubPrice at insertion time only; later
                    // changes to the item are not added. The item also takes the group's print
                    // setting.
                    group.Value.FItem.SubPrice += item.SubPrice;
                    item.FItem.Print = group.Value?.FItem.Print ?? item.FItem.Print;
                }
                else {
                    TreeItemCoreAddChilds(new[] { item }, a => TreeFoundNode);
                }
            }
        }

        /// <summary>
        /// A detail's formula is replaced by its cached JiShu only when a base-price entry exists
        /// and its JiShu is not "0".
        /// </summary>
        public void IniFqtJiShu(List<FeeFormula> FoundDetails) {
            foreach (var f in FoundDetails) {
                RcjBasePrice rcj = DbCache.Item<RcjBasePrice>(f.RcjCode);
                if (rcj!=null && rcj.JiShu!="0"){
                    f.Formula = rcj.JiShu;
                }
            }
        }
        public decimal FoundPrie {
            get {
                var Details = TreeFoundNode.FlattenValue();
                // A 合价 line wins; otherwise the last formula row's SubPrice is used. With no
                // formula row at all the price is zero.
                var hj = Details.FirstOrDefault(m => m.IsGljType && m.GljType == GljType.合价);
                var pr = Details.LastOrDefault(m => m.IsFeeFormula)?.SubPrice ?? decimal.Zero;
                if (hj != null)
                    return hj.SubPrice;
                return pr;
            }
        }
        /// <summary>
        /// The order matters: Found.SubPrice must be set before FoundMasterUnitPrie is read,
        /// because that property converts Found.SubPrice into MasterUnit.
        /// </summary>
        public void UseFormulaSum()
        {
            Found.SubPrice = FoundPrie;
            Found.Price = decimal.Zero;
            // Rows whose FreeBase is not a GljType report GljType.一, so only a defined 单价 row
            // receives the unit price.
            FeeItemCore Price_ = TreeFoundNode.FlattenValue().FirstOrDefault(m => m.GljType == GljType.单价);
            if (Price_ != null)
            {
                Price_.FItem.SubPrice = FoundMasterUnitPrie;
            }
        }
        public decimal FoundMasterUnitPrie
        {
            get
            {
                return UnitHelp.Convert(Found.SubPrice, Found.Unit, MasterUnit, ConvertOpearte.RightToLeft);
            }
        }
        #region 计算
        /// <summary>
        /// The rows are loaded fresh from the cache and each one gets a new ID from
        /// GenerateCode.GuidMumber. Children whose PID still equals the current ID are repointed
        /// before the parent's ID changes. This keeps parent links intact whatever order the rows
        /// come in.
        /// </summary>
        public List<FeeFormula> Generate_calculate_treeView() {
            var res = dbProject.Map<List<FeeFormula>>(DbCache.Items<FeeItem>(m => m.Fee_ID == Fee.ID));
            foreach (var item in res) {
                string treeviewPid = GenerateCode.GuidMumber;
                foreach (var item2 in res.Where(m => m.PID == item.ID)) {
                    item2.PID = treeviewPid;
                }
                item.ID = treeviewPid;
            }
            return res;
        }
        public void calculate_foundDetails_subPrice() {

            Rcjs.ForEach(kv => {
                var f = kv.Value.FItem;
                string formula = "";
                // For non-% units the formula is "amount*found amount" plus a type modifier
                // appended as text. For example, EvalAmount 2, Found.Amount 3 and a material row
                // with CLModulus "*1.1" give "2*3*1.1".
                if (f.Unit != "%") {
                    formula += $"{f.EvalAmount().ToString()}*{Found.Amount.ToString()}";
                    switch ((GljType)f.FreeBase) {
                        case GljType.人工:
                            // The labour altitude factor is multiplied in, and RGModulus is
                            // appended straight after it as text.
                            formula += $"*{dbProject.PConfig.AltitudeRG}{Fee.RGModulus}";
                            break;
                        case GljType.材料:
                            formula += Fee.CLModulus;
                            break;
                        case GljType.机械:
                            // A machine row gets the altitude factor only when its cached
                            // RcjMachine has UseAltitude set; a missing entry counts as false.
                            if (DbCache.Item<RcjMachine>(f.RcjCode)?.UseAltitude ?? false) {
                                formula += $"*{dbProject.PConfig.AltitudeJX}";
                            }
                            formula += Fee.JXModulus;
                            break;
                        default:
                            break;
                    }
                }
                else {
                    // For % rows, the existing ChangeFormula is kept as it is.
                    formula += f.ChangeFormula;
                }
                f.ChangeFormula = formula.ToString();
                f.GetSubPrice();
            });
            // FQT rows are handled only after every ordinary row has been repriced, each one by an
            // FqtCalculate in Single mode.
            Fqts.Values.Select(m => new FqtCalculate(m)).ToList().ForEach(m => { m.Calculate(FqtCalculate.CalculateType.Single, null); });
        }
        #endregion
        #region 打印修改
        public List<FeeFormula> InvCalculateView() {
            // Keeps rows marked "打印", plus "为0不打印" rows whose SubPrice is not zero. The FeeFormula
            // objects are the tree's own, so the code rewrite below changes them in place.
            var res = TreeFoundChilds.Where(m => m.Print == "打印" || (m.Print == "为0不打印" && m.SubPrice != decimal.Zero)).Select(m=>m.FItem).ToList();
            // The project's code pattern is used, falling back to the default configuration's
            // pattern when the project has none.
            var formula = dbProject.PConfig.FeeItemCodeParma ?? dbProject.PConfig.Default.FeeItemCodeParma;
            LevelCodeGenerate.UseCode(formula, res, (current, previous, cedit) => {
                current.Code = cedit.NewCode(previous?.Code, current.Code);
            }, null, null, v => v.Level - 1);
            return res;
        }
        #endregion

    }
}
