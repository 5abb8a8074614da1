/*
 * Converts quantities and unit prices between units. A unit may carry a numeric multiple before
 * its name. Size reduces it to a base unit and a size in that base, TryFactor divides the two
 * sizes into a factor, and Convert multiplies by it for LeftToRight or divides by it for
 * RightToLeft. When the units are blank, equal after trimming, or reduce to different bases, the
 * value is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 单位换算。单位可带倍数前缀（如 100m3、10t），并认得几组常用单位（t/kg/g，km/m/cm/mm）。
    /// LeftToRight 把以左单位计的数量换成以右单位计；RightToLeft 反之（单价按此方向换算）。
    /// 两单位不可换算（基本单位不同或为空）时数值不变
    /// </summary>
    public static class UnitHelp
    {
        /// <summary>
        /// Names are matched case-insensitively, so T and KG are known too. Each name maps to its
        /// base unit and its size in that base.
        /// </summary>
        private static readonly Dictionary<string, Tuple<string, decimal>> BaseUnits = new Dictionary<string, Tuple<string, decimal>>(StringComparer.OrdinalIgnoreCase)
        {
            { "t", Tuple.Create("kg", 1000m) },
            { "吨", Tuple.Create("kg", 1000m) },
            { "kg", Tuple.Create("kg", 1m) },
            { "g", Tuple.Create("kg", 0.001m) },
            { "km", Tuple.Create("m", 1000m) },
            { "m", Tuple.Create("m", 1m) },
            { "cm", Tuple.Create("m", 0.01m) },
            { "mm", Tuple.Create("m", 0.001m) },
        };

        /// <summary>
        /// An optional unsigned leading number and the rest as the trimmed unit name. For example,
        /// " 100m3 " gives n=100 and u=m3.
        /// </summary>
        private static readonly Regex UnitPattern = new Regex(@"^\s*(?<n>\d+(\.\d+)?)?\s*(?<u>.*?)\s*$");

        public static decimal Convert(this decimal value, string leftUnit, string rightUnit, ConvertOpearte opearte)
        {
            decimal factor;
            if (!TryFactor(leftUnit, rightUnit, out factor)) return value;
            // For 100m3 to m3 the factor is 100: LeftToRight turns 2 into 200, and RightToLeft
            // turns a price of 500 into 5.
            return opearte == ConvertOpearte.LeftToRight ? value * factor : value / factor;
        }

        public static decimal ConvertRToL(decimal value, string leftUnit, string rightUnit)
        {
            return Convert(value, leftUnit, rightUnit, ConvertOpearte.RightToLeft);
        }

        /// <summary>
        /// 一个左单位合多少右单位
        /// </summary>
        private static bool TryFactor(string leftUnit, string rightUnit, out decimal factor)
        {
            factor = 1m;
            if (string.IsNullOrWhiteSpace(leftUnit) || string.IsNullOrWhiteSpace(rightUnit) || leftUnit.Trim() == rightUnit.Trim()) return false;
            string leftBase, rightBase;
            decimal leftSize = Size(leftUnit, out leftBase), rightSize = Size(rightUnit, out rightBase);
            // Unknown names stay their own base, so 10箱 and 箱 convert with factor 10 while m3 and
            // kg do not convert. A zero multiple such as 0t is refused instead of dividing by
            // zero.
            if (leftBase != rightBase || leftSize == 0 || rightSize == 0) return false;
            factor = leftSize / rightSize;
            return true;
        }

        private static decimal Size(string unit, out string baseUnit)
        {
            var m = UnitPattern.Match(unit);
            // A unit with no leading number counts as one of itself.
            decimal multiple = m.Groups["n"].Success ? decimal.Parse(m.Groups["n"].Value, CultureInfo.InvariantCulture) : 1m;
            baseUnit = m.Groups["u"].Value;
            Tuple<string, decimal> known;
            // A known name is replaced by its base and the multiple is scaled, so 10t gives 10 ×
            // 1000 = 10000 kg.
            if (BaseUnits.TryGetValue(baseUnit, out known))
            {
                baseUnit = known.Item1;
                multiple *= known.Item2;
            }
            return multiple;
        }
    }
}
