/*
 * Validates, builds and evaluates operator-first formula fragments. The checks prepend "1" or "1*"
 * so that a fragment such as "*1.2" becomes a complete expression. They pass that expression to
 * the Eval extension and turn any exception into false. GetFormula and CheckInput produce
 * fragments of the same operator-first shape.
 */
using System;
using System.Linq;
using ZALRIZA.AppBase.Common.Calculate;
namespace ZALRIZA.AppBase.Common.Core
{
    public class InputFormulaCheck
    {
        public static bool CHeck(string Input)
        {

            if (string.IsNullOrEmpty(Input)) { return false; }
            // Only operator-first text passes, so a bare number such as "1.2" fails here. For
            // "*1.2", CheckEval receives "1*1.2", sees no leading operator and evaluates
            // "1*1*1.2".
            if (!"+-*/\0".Contains(Input.FirstOrDefault())) { return false; }
            if (!CheckEval("1" + Input.ToString())) { return false; }
            return true; }

        /// <summary>
        /// 检查修改公式输入的正确性
        /// 可以是常规输入，也可以是带计算的输入
        /// </summary>
        /// <param name="ChangeFormula"></param>
        /// <returns></returns>
        public static bool CheckChangeFormula(string ChangeFormula)
        {
            decimal input;
            if (string.IsNullOrEmpty(ChangeFormula))
            {
                return true;
            }
            // A plain number is accepted without evaluation. Other text is evaluated with "1" in
            // front when it starts with an operator, and as it stands otherwise; it passes unless
            // evaluation throws.
            if (decimal.TryParse(ChangeFormula, out input))
            {
                return true;
            }
            else
            {
                try
                {
                    if ("+-*/\0".Contains(ChangeFormula.FirstOrDefault()))
                    {
                        ("1" + ChangeFormula).Eval();
                    }
                    else
                    {
                        (ChangeFormula).Eval();
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 更改值，获取新的修改公式
        /// </summary>
        /// <param name="NewValue"></param>
        /// <param name="FixedValue"></param>
        /// <returns></returns>
        public static string GetFormula(decimal NewValue, decimal FixedValue)
        {
            string formula = "";
            // The checks run in order, so 0 and 0 gives "*1" before the NewValue == 0 case can
            // give "*0". A zero FixedValue cannot be divided by, so NewValue 5 is expressed as
            // "+5".
            if (NewValue == 0 && FixedValue == 0)
            {
                formula = "*1";
            }
            else if (NewValue == 0)
            {
                formula = "*0";
            }
            else if (FixedValue == 0)
            {
                formula = "+" + NewValue.ToString();
            }
            else
            {
                // Keeps the ratio as a multiply then divide, so it reproduces NewValue. For
                // example, 10 over 3 gives "*10/3".
                formula = "*" + NewValue.ToString() + "/" + FixedValue.ToString();
            }
            return formula;
        }
        /// <summary>
        /// 检查输入正确性
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string CheckInput(string input)
        {
            // Prefixes like the Coefficient constructor, but "0" is not special-cased and a
            // leading "*" is kept as is. "1.2" gives "*1.2", "+3" stays "+3", and null or empty
            // gives "*1".
            string s = "*1";
            if (string.IsNullOrEmpty(input))
            {
                s = "*1";
            }
            else if (!"+-*/".Contains(input.First()))
            {
                s = "*" + input;
            }
            else
            {
                s = input;
            }
            return s;
        }
        /// <summary>
        /// 公式检查
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool CheckEval(string input)
        {
            bool c = true;
            string s = "";
            if (string.IsNullOrEmpty(input))
            {
                s = "1*1";
            }
            else if (!"+-*/".Contains(input.First()))
            {
                s = "1*" + input;
            }
            else
            {
                s = "1" + input;
            }
            try
            {
                s.Eval();
            }
            catch
            {
                c = false;
            }
            return c;
        }
        /// <summary>
        /// 计算结果
        /// </summary>
        /// <param name="input1"></param>
        /// <param name="input2"></param>
        /// <returns></returns>
        public static decimal Eval(string input1, string input2)
        {
            string s = "";

            // Unlike Coefficient.Eval, First() runs before the try, so null or empty input2 raises
            // that call's own exception rather than the fixed-message one. As there, input2
            // without a leading operator replaces input1.
            if (!"+-*/".Contains(input2.First()))
            {
                s = input2;
            }
            else
            {
                s = input1 + input2;
            }
            try
            {
                return s.Eval();

            }
            catch
            {
                throw new Exception("公式输入不正确");
            }
        }
    }
}
