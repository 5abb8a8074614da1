/*
 * Recomputes a fee item's price, subtotal and quantity from the project's include or exclude value
 * table, chosen by IsOpreateFqt. Price is the sum of the table values whose keys appear in
 * FqtOpreateChars. Afterwards ChangeFormula is rewritten, so that evaluating it gives back
 * SubAmount.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ZALRIZA.AppBase.Common.Calculate {
    [DebuggerDisplay("{itemCore}")]
    public class FqtCalculate {
        private CalculateData cData;

        public FqtCalculate(FeeItemCore fe) {
            cData = fe.CalculateData;
            itemCore = fe;
        }

        private FeeItemCore itemCore { get; set; }

        private FeeFormula fqt => itemCore.FItem;

        private bool OpreateFqt => itemCore.IsOpreateFqt;

        private IEnumerable<int> FormulaKeys => itemCore.FqtOpreateChars;

        public enum CalculateType { Single = 0, Merg = 1 }

        /// <summary>计算类型</summary>
        public void Calculate(CalculateType type, IEnumerable<FeeItemCore> fqts_group = null) {
            var fqt = this.fqt;
            if (type == CalculateType.Single) {
                var dic = OpreateFqt ? cData.includeFqt : cData.excludeFqt;
                fqt.Price = FormulaKeys.Where(m => dic.ContainsKey(m)).Select(m => dic[m]).Sum(f => f);
                // Example: Price 200 and a formula that evaluates to 5 yield SubPrice 10 and
                // SubAmount 10/200*100 = 5. A zero Price divides by 1 instead.
                fqt.SubPrice = fqt.Price * fqt.ChangeFormula.Eval(fqt.Amount) * 0.01m; ;
                fqt.SubAmount = fqt.SubPrice / (fqt.Price == 0 ? 1 : fqt.Price);
                fqt.SubAmount = fqt.SubAmount * 100;
            } else {
                var dicrcb = fqts_group.GroupBy(m => m.RcjCode).ToDictionary(m => m.Key);
                var dic = OpreateFqt ? cData.includeFqt : cData.excludeFqt;
                // fqts_group must be non-null and must contain this RcjCode, or the lookup throws.
                var sameCodeCount = dicrcb[fqt.RcjCode].ToList().Count;
                fqt.Price = FormulaKeys.Where(m => dic.ContainsKey(m)).Select(m => dic[m]).Sum(f => f);
                if (sameCodeCount==1)
                {
                    fqt.SubPrice = fqt.Price * fqt.ChangeFormula.Eval(fqt.Amount) * 0.01m; ;
                }
                else
                {
                    // When several items share the code, their SubPrice values are summed.
                    fqt.SubPrice = fqts_group.Where(m => m.RcjCode == fqt.RcjCode).Sum(m => m.SubPrice);
                }
                 
                fqt.SubAmount = fqt.SubPrice / (fqt.Price == 0 ? 1 : fqt.Price) * 100m;
            }

            // Writes text such as "10/200 *100", which Eval computes as 5.
            fqt.ChangeFormula = fqt.SubPrice + "/" + (fqt.Price == 0 ? 1 : fqt.Price) + " *100";
        }
    }
}
