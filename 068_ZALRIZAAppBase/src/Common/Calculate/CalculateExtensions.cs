/*
 * Evaluates fee quantity and price formulas as arithmetic text through DataTable.Compute. It also
 * rewrites formulas by splitting them on operators and function names and replacing operand
 * tokens. GetSubPrice takes SubAmount from the formula relative to Amount, multiplies it by Price
 * and LimitPrice, and then scales by one hundredth when the unit is "%". FormulaToPlaceholder and
 * the replace helpers turn operand names into numbered {n} slots, so a template can be filled
 * later with string.Format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ZALRIZA.AppBase.Common.Calculate {
    /// <summary>表达式计算算法器</summary>
    public static class CalculateExtensions {
        /// <summary>
        /// Mutates and returns the same instance. Example: Amount 4, ChangeFormula "*3", Price 10
        /// and Unit "%" give SubAmount 12, a raw SubPrice of 120 and a final SubPrice of 1.2.
        /// </summary>
        public static FeeFormula GetSubPrice(this FeeFormula ff) {
            ff.SubAmount = EvalAmount(ff);
            ff.SubPrice = ff.SubAmount * ff.Price;
            ff.SubLimitPrice = PercentValue(ff.Unit, ff.SubAmount * ff.LimitPrice);
            // Scales the raw product from two lines above, so the percent adjustment is applied
            // once.
            ff.SubPrice = PercentValue(ff.Unit, ff.SubPrice);
            return ff;
        }

        public static decimal GetSubPrice(this decimal Pirce, decimal SubAmount, string Unit) => PercentValue(Unit, Pirce * SubAmount);

        /// <summary>当为%单位时用金额除以100</summary>
        public static decimal PercentValue(this string unit, decimal val) {
            // Only the exact string "%" scales, so 50 becomes 0.5.
            if (unit == "%") return val * 0.01m;
            return val;
        }

        /// <summary>本体公式即将量反算后的量</summary>
        public static decimal EvalAmount(this FeeFormula ff) => ff.ChangeFormula.Eval(ff.Amount);

        public static decimal Eval(this string formula, decimal leftValue) => Eval(formula, leftValue, 0m);

        /// <summary>以左侧量加符号或单独的字符串计算表达式</summary>
        public static decimal Eval(this string formula, decimal leftValue, decimal defalutValue = 0m) {
            decimal amoun = 0m;
            try {
                if (string.IsNullOrWhiteSpace(formula))
                {
                    amoun = defalutValue;
                }
                else if ("+-*/\0".Contains(formula.FirstOrDefault()))
                {
                    // A leading operator makes the formula relative to leftValue: "*2" with 3
                    // becomes "3*2", which is 6. This test runs before TryParse, so "-5" with 10
                    // gives 10-5 = 5, not -5.
                    amoun = Eval(leftValue + formula);
                }
                else if (decimal.TryParse(formula, out var parsedValue)) {
                    amoun = parsedValue;
                }
                else {
                    amoun = formula.Eval();
                }
            } catch {
                // Failures are only logged, and amoun stays 0.
                FrameNotify.PushInfoLog($"公式{formula}错误,", EnumMsgType.Info);
            }

            // A zero result, whether from a failure or from the formula itself, is replaced by
            // defalutValue.
            return amoun != 0 ? amoun : defalutValue;
        }

        /// <summary>解析2+3数学表达式</summary>
        public static decimal Eval(this string formula) => Convert.ToDecimal(new DataTable().Compute(formula, null));

        /// <summary>2+3数学表达式,快捷引擎处理</summary>
        public static decimal Eval(this string formula, int decimals) => decimal.Round(Convert.ToDecimal(new DataTable().Compute(formula, null)), decimals, MidpointRounding.AwayFromZero);

        /// <summary>以加减乘除分割，去除数字及空的元素</summary>
        public static IEnumerable<string> SplitOperationIgnoreNumber(this string formula) => formula.SplitOperation().Where(m => !m.isNumber() && !string.IsNullOrEmpty(m));

        /// <summary>以加减乘除分割</summary>
        public static IEnumerable<string> SplitOperation(this string formula) => formula.SplitTrim("+", "-", "*", "/", "(", ")", "sum", "=", "avg", "max", "min", "count", ":", "\"");

        /// <summary>根据加减乘除分割删除清空</summary>
        public static IEnumerable<string> SplitTrim(this string input, params string[] separator) => input?.Split(separator, StringSplitOptions.RemoveEmptyEntries).Select(m => m.Trim()) ?? Enumerable.Empty<string>();

        /// <summary>以1,2,3替换{0}{1}{2},让一个公式能够重用模板字符串</summary>
        public static string FormulaToPlaceholder(this string formula) {
            // Distinct keeps the order of first appearance, so "A1+A2*A1" becomes "{0}+{1}*{0}".
            // Numeric tokens are skipped, so constants stay literal.
            var vs = formula.SplitOperationIgnoreNumber().Distinct().ToList();
            foreach (var o in vs) {
                // The word-boundary replace keeps A1 from matching inside A10.
                formula = formula.SafeReplace(o, "{" + vs.IndexOf(o) + "}");
            }

            return formula;
        }

        /// <summary>
        /// Multiplying by zero makes the comparison true for any value. So this returns true when
        /// the brace-stripped text evaluates, and otherwise the exception from Compute propagates.
        /// </summary>
        public static bool PlaceholderCheck(this string formula) => (formula.Replace("{", "").Replace("}", "").Eval() * 0m) == 0m;

        private static bool isNumber(this string s) => decimal.TryParse(s, out var parsedValue);

        /// <summary>正则表达式防错误</summary>
        public static string SafeReplace(this string input, string find, string replace) {
            // The \b anchors stop a match inside a longer word. find is placed into the pattern as
            // written.
            string matchExpressionPattern = $@"\b{find}\b";

            return Regex.Replace(input, matchExpressionPattern, replace);
        }

        /// <summary>必须是全字匹配，且中英分开</summary>
        public static string SafeReplaceWholeWord(this string s, string word, string bywhat) {
            // word must be non-empty, because its first character is read.
            char firstLetter = word[0];
            StringBuilder sb = new StringBuilder();

            bool previousWasLetterOrDigit = false;
            int i = 0;
            // Scans while a whole word still fits. A match counts only when no letter or digit
            // comes before it or after it; otherwise the word is copied unchanged. Example:
            // "A1+A10" with "A1" replaced by "x" gives "x+A10".
            while (i < s.Length - word.Length + 1) {
                bool wordFound = false;
                char c = s[i];
                if ((c == firstLetter) && (!previousWasLetterOrDigit))
                    if (s.Substring(i, word.Length).Equals(word)) {
                        wordFound = true;
                        bool wholeWordFound = true;

                        if ((s.Length > (i + word.Length)) && (char.IsLetterOrDigit(s[i + word.Length])))
                            wholeWordFound = false;

                        if (wholeWordFound)
                            sb.Append(bywhat);
                        else
                            sb.Append(word);
                        i += word.Length;
                    }
                if (!wordFound) {
                    previousWasLetterOrDigit = char.IsLetterOrDigit(c);
                    sb.Append(c);
                    i++;
                }
            }
            // Appends the tail that is too short for the loop to test.
            if (s.Length - i > 0)
                sb.Append(s.Substring(i));

            return sb.ToString();
        }

        /// <summary>费为项解析后的对象</summary>
        public static FeeItemCore ToFeeItemCore(this FeeFormula ff, CalculateData calculateData) => new FeeItemCore(calculateData, ff);

        /// <summary>费为项解析后的对象</summary>
        public static List<FeeItemCore> ToFeeItemCores(this List<FeeFormula> ff, CalculateData calculateData) => ff.Select(m => m.ToFeeItemCore(calculateData)).ToList();
    }
}
