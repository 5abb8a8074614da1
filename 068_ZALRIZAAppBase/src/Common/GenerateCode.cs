/*
 * Produces numeric codes: a random 16-digit number taken from a new Guid's first eight bytes, the
 * code after a set of existing codes, and the digits of a single code. Both NumberCode overloads
 * use Digits and read only the run of digits at the end of a code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 编号生成
    /// </summary>
    public static class GenerateCode
    {
        /// <summary>
        /// 新的唯一数字编号（由Guid取得）
        /// </summary>
        public static string GuidMumber => (BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), 0) % 9000000000000000UL + 1000000000000000UL).ToString();

        /// <summary>
        /// 已有编号中数字部分的最大值加一，不小于 start
        /// </summary>
        public static string NumberCode(this IEnumerable<string> codes, int start = 1000)
        {
            long next = start;
            foreach (var code in codes)
            {
                long number;
                // Codes without trailing digits, or whose digits overflow long, are skipped. For
                // example, A1002 and B0999 with start 1000 give 1003.
                if (long.TryParse(Digits(code), out number) && number >= next) next = number + 1;
            }
            return next.ToString();
        }

        /// <summary>
        /// 编号的数字部分；没有数字时为 start
        /// </summary>
        public static string NumberCode(this string code, int start = 1000)
        {
            var digits = Digits(code);
            return string.IsNullOrEmpty(digits) ? start.ToString() : digits;
        }

        /// <summary>
        /// Null gives null, and a code that does not end in digits gives an empty string.
        /// </summary>
        private static string Digits(string code) => code == null ? null : Regex.Match(code, @"\d+$").Value;
    }
}
