/*
 * Turns an amount given as text into Chinese capital-numeral money wording. GetCnString parses the
 * amount and rounds it to cents. It writes the whole yuan with Integer, which joins four-digit
 * groups from Section with group units, and then adds jiao and fen or 整. Unparsable text gives an
 * empty string, and negative amounts get 负 in front.
 */
using System;
using System.Globalization;
using System.Text;

namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 金额的中文大写（元角分）
    /// </summary>
    public static class MoneyToString
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };
        private static readonly string[] Sections = { "", "万", "亿", "万亿" };

        public static string GetCnString(string money)
        {
            decimal value;
            // Invariant culture with NumberStyles.Number accepts a sign and thousands separators
            // such as 1,234.50, but not a currency sign.
            if (!decimal.TryParse(money, NumberStyles.Number, CultureInfo.InvariantCulture, out value)) return string.Empty;
            var negative = value < 0;
            // Rounds half away from zero to cents before the parts are split, so 1.005 becomes
            // 1.01.
            value = Math.Round(Math.Abs(value), 2, MidpointRounding.AwayFromZero);
            long integer = (long)Math.Truncate(value);
            // Fraction in cents, from 0 to 99. For example, 12.30 gives integer 12 and fraction
            // 30, that is 3 jiao and 0 fen.
            int fraction = (int)((value - integer) * 100);
            var sb = new StringBuilder();
            if (integer > 0) sb.Append(Integer(integer)).Append("元");
            int jiao = fraction / 10, fen = fraction % 10;
            if (jiao == 0 && fen == 0)
            {
                // A whole amount ends in 整, and zero becomes 零元整.
                sb.Append(integer > 0 ? "整" : "零元整");
            }
            else
            {
                // When there are yuan but no jiao, 零 bridges to the fen (1.05 gives 壹元零伍分). When
                // there is no fen, the text closes with 整.
                if (jiao > 0) sb.Append(Digits[jiao]).Append("角");
                else if (integer > 0) sb.Append("零");
                if (fen > 0) sb.Append(Digits[fen]).Append("分");
                else sb.Append("整");
            }
            return (negative ? "负" : "") + sb;
        }

        private static string Integer(long number)
        {
            var result = new StringBuilder();
            int section = 0;
            bool needZero = false;
            while (number > 0)
            {
                int part = (int)(number % 10000);
                if (part > 0)
                {
                    var text = Section(part) + Sections[section];
                    // Groups are handled low to high and inserted at the front, so the 零 goes
                    // after this higher group and before the lower ones. For example, 10005 gives
                    // 壹万零伍.
                    if (needZero) text += "零";
                    result.Insert(0, text);
                    // A group under 1000 has a skipped leading digit, so the next higher group
                    // written must be followed by 零.
                    needZero = part < 1000;
                }
                else if (result.Length > 0)
                {
                    // An all-zero group between written groups also calls for 零, so 100000005
                    // gives 壹亿零伍.
                    needZero = true;
                }
                number /= 10000;
                section++;
            }
            var s = result.ToString();
            return s.StartsWith("零") ? s.Substring(1) : s;
        }

        /// <summary>
        /// Writes a 0..9999 group in capital digits. Inner zeros collapse into one 零 and trailing
        /// zeros are dropped, so 2030 gives 贰仟零叁拾.
        /// </summary>
        private static string Section(int part)
        {
            var sb = new StringBuilder();
            bool zero = false;
            for (int i = 3; i >= 0; i--)
            {
                int d = part / (int)Math.Pow(10, i) % 10;
                if (d == 0)
                {
                    if (sb.Length > 0) zero = true;
                    continue;
                }
                if (zero) { sb.Append("零"); zero = false; }
                sb.Append(Digits[d]).Append(Units[i]);
            }
            return sb.ToString();
        }
    }
}
