/*
 * Rounds decimals to configured precisions and turns text or percentages into multipliers. Every
 * Digit_* wrapper reads its place count from PConfigManager.Instance.PConfig at call time and
 * funnels into Digit, which rounds half away from zero. Whether trailing zeros survive depends on
 * both the DigitNoZero setting and the flag the wrapper passes.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALRIZA.AppBase.Common
{
    /// <summary>
    /// The three Digit_Fee_* wrappers pass false and so always keep padded trailing zeros; every
    /// other wrapper, including the four-place Digit, uses the default true and drops them when
    /// DigitNoZero is on.
    /// </summary>
    public static class DecimalExtensions
    {
        ///<summary>默认数据处理 , 价格， 数量</summary> 
        public static decimal Digit(this decimal val) => val.Digit(4);

        ///<summary>计算 价格: 系统默认费用单位价格数保留位数</summary> 
        public static decimal Digit_Fee_Amount(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitFeeAmount, false);

        ///<summary>计算 价格: 系统默认费用合价保留位数</summary> 
        public static decimal Digit_Fee_Price(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitFeePrice, false);

        ///<summary>计算 价格: 系统默认费用价格保留位数</summary> 
        public static decimal Digit_Fee_SubPrice(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitFeeSubPrice, false);

        ///<summary>计算 价格: 系统默认定额单位价格数保留位数</summary> 
        public static decimal Digit_Inv_Fount_Amount(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitInvFoundAmount);

        ///<summary>计算 价格: 系统默认定额单位合价保留位数</summary> 
        public static decimal Digit_Inv_Fount_Price(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitInvFoundPrice);

        ///<summary>计算 价格: 系统默认定额单位价格保留位数</summary> 
        public static decimal Digit_Inv_Fount_Total(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitInvFoundTotal);

        ///<summary>计算 价格: 系统默认清单单位价格数保留位数</summary> 
        public static decimal Digit_Inv_Amount(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitInvDetailAmount);

        ///<summary>计算 价格: 系统默认清单单位合价保留位数</summary> 
        public static decimal Digit_Inv_Price(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitInvDetailPrice);

        ///<summary>计算 价格: 系统默认清单单位价格保留位数</summary> 
        public static decimal Digit_Inv_Total(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitInvDetailTotal);

        ///<summary>计算 资源数量保留位数</summary> 
        public static decimal Digit_Dfs(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitDfs);

        ///<summary>台班单价保留位数</summary>
        public static decimal Digit_MachineDetailPrice(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitMachineDetailPrice);

        ///<summary>台班费保留位数</summary>
        public static decimal Digit_DigitMachineDetailAmount(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitMachineDetailAmount);

        ///<summary>台班保留位数</summary>
        public static decimal Digit_Machine(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitMachine);

        ///<summary>材料保留位数</summary>
        public static decimal Digit_Material(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitMaterial);

        ///<summary>组价保留位数</summary>
        public static decimal DigitAssort(this decimal val) => val.Digit(PConfigManager.Instance.PConfig.DigitAssort);


        ///<summary>数据处理四舍五入 decimals 小数位数 UseDigitNoZero 是否启用自动除零处理 
        ///4.145826  _=4.1458   4.0000==4
        ///554.145826  _=554.1458
        /// </summary>
        public static decimal Digit(this decimal val, int decimals, bool UseDigitNoZero = true)
        {
            decimal result = 0;
            // Both the config flag and the caller's flag must be true for the zero-stripping
            // branch.
            if (PConfigManager.Instance.PConfig.DigitNoZero && UseDigitNoZero)
            {
                // Round first, then divide by a 1 carrying 28 zero decimals; decimal division
                // keeps only the places the value needs, so at 4 places 4.00005 rounds to 4.0001
                // while 3.99999 rounds to 4.0000 and comes out as 4.
                result = Math.Round(val, decimals, MidpointRounding.AwayFromZero) / 1.0000000000000000000000000000m;
            }
            else
            {
                // Multiplying by that same 28-place 1 first raises the scale, so rounding then
                // leaves the requested places for ordinary values: 4 at 2 places gives 4.00, and
                // 2.345 gives 2.35 because midpoints go away from zero.
                result = Math.Round(val * 1.0000000000000000000000000000m, decimals, MidpointRounding.AwayFromZero);
            }
            return result;
        }

        /// <summary>
        /// 目前已废弃
        /// </summary> 
        public static decimal DigitTTT(this decimal d, int decimals = 4)
        {
            // Despite the Round calls this truncates: the int cast drops digits past the requested
            // place, e.g. 4.145826 at 2 places gives (int)414.5826 = 414, then 4.14.
            switch (decimals)
            {
                case 1:
                    // The int cast throws OverflowException once the scaled value exceeds int
                    // range, e.g. 300000 at 4 places scales to 3,000,000,000.
                    return Math.Round((int)(d * 10) / 10.0m, decimals, MidpointRounding.AwayFromZero);
                case 2:
                    return Math.Round((int)(d * 100) / 100.00m, decimals, MidpointRounding.AwayFromZero);

                case 3:
                    return Math.Round((int)(d * 1000) / 1000.000m, decimals, MidpointRounding.AwayFromZero);
                case 4:
                    return Math.Round((int)(d * 10000) / 10000.0000m, decimals, MidpointRounding.AwayFromZero);
                case 5:
                    return Math.Round((int)(d * 100000) / 100000.00000m, decimals, MidpointRounding.AwayFromZero);
                case 6:
                    return Math.Round((int)(d * 1000000) / 1000000.000000m, decimals, MidpointRounding.AwayFromZero);
                case 7:
                    return Math.Round((int)(d * 10000000) / 10000000.0000000m, decimals, MidpointRounding.AwayFromZero);
                case 8:
                    return Math.Round((int)(d * 100000000) / 100000000.00000000m, decimals, MidpointRounding.AwayFromZero);


                // Place counts outside 1 to 8 return the input unchanged.
                default:
                    return d;
            }
        }

        #region  四舍五入符号处理

        public static decimal MathRound(string text)
        {
            // Matches digits, a dot and one to three following digits; longer fractions are cut at
            // three, so 12.3456 matches as 12.345.
            string patten = @"\d+\.[0-9]{1,3}";  //匹配小数

            //带有小数的字符串
            decimal result = 1;
            // Text with no such number keeps the default step of 1; null text makes Regex.IsMatch
            // throw.
            bool Match = Regex.IsMatch(text, patten);
            if (Match)
            {

                // The longest match wins, and among equal lengths the stable sort leaves the later
                // one last, so for "a 12.5 b 3.125" the step comes from 3.125.
                var curMatch = Regex.Matches(text, patten).Cast<Match>().OrderBy(m => m.Value.Length).Last();
                var b = curMatch.Value.Split('.')[1];
                // The fraction length picks the step: one digit gives 0.1, two give 0.01, three
                // give 0.001; a single 0, as in 3.0, gives 1.
                switch (b.Length)
                {
                    case 0:
                        result = 1;
                        break;

                    case 1:
                        if (b == "0")
                        {
                            result = 1;
                        }
                        else
                        {
                            result = (decimal)0.1;
                        }
                        break;
                    case 2:
                        result = (decimal)0.01;
                        break;
                    case 3:
                        result = (decimal)0.001;
                        break;
                    case 4:
                        result = (decimal)0.0001;
                        break;
                    default:
                        result = 1
                            ;
                        break;
                }

            }
            return result;
        }
        #endregion

        /// <summary>
        ///  将值转换成百分数的值 5.45=》0.0545
        /// </summary>
        public static decimal ToPercentage(this decimal percentage, decimal Multiplicand)
        {
            // Example: 5.45 with multiplicand 200 becomes 0.0545 times 200, which is 10.9.
            return percentage.ToPercentage() * Multiplicand;
        }

        public static decimal ToPercentage(this decimal percentage)
        {
            return percentage * (decimal)0.01;
        }
    }
}
