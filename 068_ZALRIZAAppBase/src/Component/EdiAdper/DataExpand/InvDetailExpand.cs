/*
 * Wraps one InvDetail as a keyed row: every fee column from FeeRateDIc is first set to null, then
 * filled from this detail's FeeFormula entries, and per-formula views are stored under
 * CalculateView.
 */
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Model.WandH;
using System.Linq;
using System.Text;
using DevExpress.Mvvm.Native;

namespace ZALRIZA.AppBase.Component.EdiAdper.DataExpand
{
    public class InvDetailExpand : AdperExpandItemBase<InvDetail>
    {
        public FeeRateDIc Frd { get; private set; }
        public InvDetailExpand(InvDetail data) : base(data)
        {
            this.Frd = new FeeRateDIc(dbCache);
            Frd.FeeItemCols.ForEach(a => base[a.Key] = null);

            // Sorting by ODR matters: when two formulas map to one column key, the later one's
            // value wins.
            var T = dbCache.ItemRange(typeof(FeeFormula).FullName, Value.RID).Cast<FeeFormula>().OrderBy(m => m.ODR).ToList();
            T.ForEach(ca =>
            {
                decimal tempz = UnitHelp.Convert(ca.SubPrice, Value.FUnit, Value.Unit, ConvertOpearte.RightToLeft);
                string T_item = Frd.RcjBase(ca);
                this[T_item] = tempz;
            });
            base["CalculateView"] = T.Select(m => new CalculateViewExpand(m)).ToList();
        }


        /// <summary>
        /// 定额单位
        /// </summary>
        public string Funit
        {
            get
            {
                var temp = this.Value.InvFounds;
                if (temp == null) return default(string);
                // Null when InvFounds is null or empty.
                return temp.FirstOrDefault()?.Unit;
            }
        }


    }
}
