/*
 * Describes the numbering format of one outline level and produces the code that follows a
 * previous sibling. Factor builds per-level formats from a dotted pattern. NewCode strips the
 * format's prefix and suffix from the previous code and asks Parse for its number, which Parse
 * reads from digits, one Latin letter or Chinese numerals. Write then renders that number plus one
 * in the level's code type.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 一级编号的格式：编号类型、格式串与级别
    /// </summary>
    public class CodeEdit
    {
        public string CodeType { get; set; }

        public string CodeFormat { get; set; }

        public int Level { get; set; }

        public string Memo { get; set; }

        /// <summary>
        /// 各级编号格式：pattern 以“.”分隔各级的编号类型（如“1.1”），未写出的级沿用最后一级；
        /// 下级编号前接上级编号与“.”
        /// </summary>
        public static System.Collections.Generic.List<CodeEdit> Factor(string pattern, int levels)
        {
            var types = (pattern ?? "1").Split('.');
            var list = new System.Collections.Generic.List<CodeEdit>();
            for (int level = 1; level <= levels; level++)
            {
                // Levels beyond the pattern's parts reuse the last part: pattern "1.A" with 4
                // levels gives the types 1, A, A, A.
                var type = types[System.Math.Min(level, types.Length) - 1];
                // An empty part, as in "1..a", falls back to "1", and every format starts as the
                // bare "{0}".
                list.Add(new CodeEdit { CodeType = string.IsNullOrEmpty(type) ? "1" : type, CodeFormat = "{0}", Level = level });
            }
            return list;
        }

        /// <summary>编号类型：数字、中文数字、大写字母、小写字母</summary>
        public static System.Collections.Generic.List<string> CodeTypes { get; } = new System.Collections.Generic.List<string> { "1", "一", "A", "a" };

        private const string Chinese = "零一二三四五六七八九";

        /// <summary>
        /// 同级上一编号之后的编号：上一编号为空时从1起；编号按 CodeType（1、一、A、a）书写，套入 CodeFormat
        /// </summary>
        public string NewCode(string previousCode, string currentCode)
        {
            int number = 1;
            if (!string.IsNullOrEmpty(previousCode))
            {
                var parts = (CodeFormat ?? "{0}").Split(new[] { "{0}" }, StringSplitOptions.None);
                var token = previousCode;
                // Only a format with exactly one {0} is unwrapped: with the format "第{0}章", the
                // previous code "第三章" leaves the token "三". A code that does not fit the format is
                // parsed whole.
                if (parts.Length == 2 && token.StartsWith(parts[0]) && token.EndsWith(parts[1]) && token.Length >= parts[0].Length + parts[1].Length)
                    token = token.Substring(parts[0].Length, token.Length - parts[0].Length - parts[1].Length);
                number = Parse(token) + 1;
            }
            return string.Format(CodeFormat ?? "{0}", Write(number));
        }

        private string Write(int number)
        {
            switch (CodeType)
            {
                case "一":
                    // Below 10 the result is a single numeral; from 10 to 19 it starts with 十
                    // alone, so 12 gives 十二, 20 gives 二十 and 35 gives 三十五.
                    if (number < 10) return Chinese[number].ToString();
                    if (number < 20) return "十" + (number % 10 == 0 ? "" : Chinese[number % 10].ToString());
                    return Chinese[number / 10] + "十" + (number % 10 == 0 ? "" : Chinese[number % 10].ToString());
                case "A":
                    // Letters wrap after 26, so 27 gives A again.
                    return ((char)('A' + (number - 1) % 26)).ToString();
                case "a":
                    return ((char)('a' + (number - 1) % 26)).ToString();
                default:
                    return number.ToString();
            }
        }

        private int Parse(string token)
        {
            int number;
            if (int.TryParse(token, out number)) return number;
            // A single ASCII letter counts from A or a as 1, so "c" reads as 3.
            if (token.Length == 1 && char.IsLetter(token[0]) && token[0] < 128) return char.ToUpperInvariant(token[0]) - 'A' + 1;
            int tens = 0, units = 0;
            int ten = token.IndexOf('十');
            if (ten >= 0)
            {
                // A leading 十 counts as one ten: 二十三 gives tens 2 and units 3, which is 23. A
                // units character not found in the numeral string gives 0.
                tens = ten == 0 ? 1 : Chinese.IndexOf(token[ten - 1]);
                token = token.Substring(ten + 1);
            }
            if (token.Length > 0) units = Math.Max(0, Chinese.IndexOf(token[0]));
            return tens * 10 + units;
        }
    }
}
