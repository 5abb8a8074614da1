/*
 * Writes an int in Chinese numerals. GetchineseString splits the value into four-digit groups from
 * the low end and writes each non-zero group with SectionText, followed by its group unit (万, 亿).
 * It puts 零 where digits are skipped between groups. Zero and negative values are handled first,
 * and a leading 一十 is shortened to 十.
 */
using System.Text;

namespace ZALRIZA.AppBase.Common
{
    /// <summary>
    /// 整数转中文数字（一、二……十一、二十、一百零五）
    /// </summary>
    public static class IntToChinese
    {
        private static readonly string[] Digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        private static readonly string[] Units = { "", "十", "百", "千" };
        private static readonly string[] Sections = { "", "万", "亿" };

        public static string GetchineseString(int number)
        {
            if (number == 0) return Digits[0];
            if (number < 0) return "负" + GetchineseString(-number);
            var parts = new System.Collections.Generic.List<int>();
            // Groups are stored lowest first and read back from the highest. For example,
            // 100050005 gives [5, 5, 1], which becomes 一亿零五万零五.
            for (; number > 0; number /= 10000) parts.Add(number % 10000);
            var sb = new StringBuilder();
            bool gap = false;
            for (int s = parts.Count - 1; s >= 0; s--)
            {
                int part = parts[s];
                if (part == 0)
                {
                    // An all-zero group marks a gap only after something higher was written. The
                    // next non-zero group then gets a leading 零, so 100001000 gives 一亿零一千.
                    gap = sb.Length > 0;
                    continue;
                }
                // A lower section after a higher one reads with 零 between when a digit is skipped (一万零五).
                if (sb.Length > 0 && (gap || part < 1000)) sb.Append(Digits[0]);
                sb.Append(SectionText(part)).Append(Sections[s]);
                gap = false;
            }
            var text = sb.ToString();
            // 一十 at the start reads as 十 (十一, not 一十一).
            return text.StartsWith("一十") ? text.Substring(1) : text;
        }

        /// <summary>
        /// Writes a 0..9999 group digit by digit from the thousands down. Zeros after the first
        /// digit collapse into one 零 before the next non-zero digit, and trailing zeros add
        /// nothing: 1005 gives 一千零五 and 1500 gives 一千五百.
        /// </summary>
        private static string SectionText(int part)
        {
            var sb = new StringBuilder();
            bool zero = false;
            for (int i = 3; i >= 0; i--)
            {
                int d = part / Pow10(i) % 10;
                if (d == 0)
                {
                    if (sb.Length > 0) zero = true;
                    continue;
                }
                if (zero) { sb.Append(Digits[0]); zero = false; }
                sb.Append(Digits[d]).Append(Units[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Integer power of ten for n from 0 to 3, used to pick one digit out of a group.
        /// </summary>
        private static int Pow10(int n)
        {
            int r = 1;
            for (int i = 0; i < n; i++) r *= 10;
            return r;
        }
    }
}
