/*
 * Adds a 限 icon to the Price cell of grid rows that meet a limit-price condition.
 */
using DevExpress.Xpf.Core.Native;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Common
{
    public static class FormatConitiontos
    {
        /// <summary>
        /// 限价材料
        /// </summary>
        /// <param name="gridControl"></param>
        public static void LimitPricet(GridControlBase gridControl)
        {
            // With Price 10, a LimitPrice of 8 qualifies; a LimitPrice of 0 never does.
            gridControl.AddFormatIcon("Price", "限", " LimitPrice >0 and LimitPrice < Price");
        }

        /// <summary>
        /// 限价材料
        /// </summary>
        /// <param name="gridControl"></param>
        public static void LimitPricet_InvSemiDetail(GridControlBase gridControl)
        {
            // Unlike LimitPricet, any positive LimitPrice is flagged: with Price 10, a LimitPrice
            // of 12 shows the icon here but not there.
            gridControl.AddFormatIcon("Price", "限", " LimitPrice >0 ");
        }
    }
}
