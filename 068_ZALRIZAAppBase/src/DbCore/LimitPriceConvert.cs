/*
 * Decides whether a limit price caps an item's price. The decimal IsLimit holds the rule, and
 * ConvertLimit applies it to a price pair in Found mode. The DbProject extension finds the cached
 * manual, material, machine or assort item for a code and tests that item's own prices.
 */
namespace ZALRIZA.AppBase.DbCore
{
    using ZALRIZA.AppBase.Common;
    using ZALRIZA.AppBase.Model.WandH;

    /// <summary>
    /// 限价的使用转换两个计算参数与材料结果价格，与商业标准的单一及准单一造价法不同，
    /// 商业标准还需增加企业市场价平均值价格，与各地方的造价协同平台不同
    /// 各地在于地方的计价要求，导入生成对应的地方有差异的初始计价表达
    /// 了解承包人投标价报送工程量清单库,指在发包人限定的招标控制价之上，
    /// 价格浮动区间维护，价格浮动区间内均为有效样本，在采集区间之内的均有效，
    /// 否则属于作为错误样本采集后进行预警提示，在需处理区，进行适当的处理如调整等
    /// 问题，加以处理，修改后作为有效投标样本再次采集。
    /// </summary>
    public static class LimitPriceConvert
    {
        /// <summary>
        /// In Found mode a binding limit replaces the price: limit 80 and price 100 give 80 and 80.
        /// With a limit of 0, a limit of 120, or Machine mode, the pair comes back unchanged, so
        /// limit 80 and price 100 in Machine mode give 80 and 100.
        /// </summary>
        public static void ConvertLimit(LimitMode pem, decimal LimitPrice, decimal Price,
          out decimal resLimitPrice, out decimal resPrice)
        {
            resLimitPrice = default;
            resPrice = default;
            if (pem == LimitMode.Found)
            {
                if (IsLimit(LimitPrice, Price))
                {
                    resLimitPrice = LimitPrice;
                    resPrice = resLimitPrice;
                    return;
                }
            }
            resLimitPrice = LimitPrice;
            resPrice = Price;

        }
        /// <summary>
        /// 限价规则场景
        /// </summary>
        /// <param name="pBase">工程控制器</param>
        /// <param name="UCode">代号</param>
        /// <returns></returns>
        public static bool IsLimit(this DbProject pBase, string UCode)
        {
            //前置归类
            var mmmsa = CommonUnit.GetRowMMMSA(UCode);
            bool res = false;
            switch (mmmsa)
            {
                case MMMSA.Manual:
                    var manual = pBase.dbCache.Item<RcjManual>(UCode);
                    if (manual != null)
                        res = IsLimit(manual.LimitPrice, manual.Price);

                    break;
                case MMMSA.Material:
                    var m_item = pBase.dbCache.Item<RcjMaterial>(UCode);
                    if (m_item != null)
                        res = IsLimit(m_item.LimitPrice, m_item.Price);

                    break;
                case MMMSA.Machine:
                    var machine = pBase.dbCache.Item<RcjMachine>(UCode);
                    if (machine != null)
                        res = IsLimit(machine.LimitPrice, machine.Price);

                    break;
                case MMMSA.Assort:
                    var assort = pBase.dbCache.Item<ProjAssort>(UCode);
                    if (assort != null)
                        res = IsLimit(assort.LimitPrice, assort.Price);

                    break;
                case MMMSA.Manual | MMMSA.Material:
                    break;
                default:
                    break;
            }

            return res;
        }

        public static bool IsLimit(decimal LimitPrice, decimal Price)
        {
            // A limit of zero or less means no limit, and a limit equal to the price does not
            // bind: limit 100 and price 100 give false.
            return LimitPrice > 0 && LimitPrice < Price;
        }

        public enum LimitMode
        {
            /// <summary>
            /// 使用算准价
            /// </summary>
            Machine,
            /// <summary>
            /// 使用低级价或最终算准价
            /// </summary>
            Found
        }
    }
}
