/*
 * Turns the labour, material and machine coefficient inputs into operator-first formula strings,
 * and evaluates such strings against a leading 1 to get decimal factors. The constructor
 * normalizes each input once. The Num properties re-evaluate the current Formula text on every
 * read, so assigning a Formula property later changes the number. GetModulus and Eval pass their
 * built string to the Eval extension and replace any failure with a generic Exception carrying a
 * fixed message.
 */
using System;
using System.Linq;
using ZALRIZA.AppBase.Common.Calculate;

using ZALRIZA.AppBase.Common.Core;


namespace ZALRIZA.AppBase.Common.Core
{
    public class Coefficient
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Manual"></param>
        /// <param name="Material"></param>
        /// <param name="Machine"></param>
        public Coefficient(string Manual, string Material, string Machine)
        {
            // Null, empty or "0" all become "*1", so a missing coefficient multiplies by one
            // rather than zeroing the cost. Any other text gets a leading "*".
            this.FormulaManual = string.IsNullOrEmpty(Manual) || Manual == "0" ? "*1" : ("*" + Manual);
            this.FormulaMaterial = string.IsNullOrEmpty(Material) || Material == "0" ? "*1" : ("*" + Material);
            this.FormulaMachine = string.IsNullOrEmpty(Machine) || Machine == "0" ? "*1" : ("*" + Machine);
            // Collapses the doubled operator when the input already began with "*": "*1.2" first
            // becomes "**1.2" and then "*1.2".
            this.FormulaManual = FormulaManual.Replace("**", "*");
            this.FormulaMaterial = FormulaMaterial.Replace("**", "*");
            this.FormulaMachine = FormulaMachine.Replace("**", "*");
        }
        /// <summary>
        /// 人工费系数
        /// </summary>
        public string FormulaManual
        {
            get;
            set;
        }
        /// <summary>
        /// 材料费系数
        /// </summary>
        public string FormulaMaterial
        {
            get;
            set;
        }
        /// <summary>
        /// 机械费系数
        /// </summary>
        public string FormulaMachine
        {
            get;
            set;
        }
        /// <summary>
        /// 人工费系数
        /// </summary>
        public decimal NumManual
        {
            get
            {
                return GetModulus(FormulaManual);
            }
        }
        /// <summary>
        /// 材料费系数
        /// </summary>
        public decimal NumMaterial
        {
            get
            {
                return GetModulus(FormulaMaterial);
            }
        }
        /// <summary>
        /// 机械费系数
        /// </summary>
        public decimal NumMachine
        {
            get
            {
                return GetModulus(FormulaMachine);
            }
        }

        /// <summary>
        /// 不带乘数计算系数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static decimal GetModulus(string input)
        {
            try
            {
                string s = "";
                // A formula without a leading operator is read as a multiplier. "1.1" becomes
                // "1*1.1", "+2" becomes "1+2", "*1.2" becomes "1*1.2", and empty input yields
                // "1*1".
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
                return s.Eval();
            }
            catch
            {
                throw new Exception("公式输入不正确");
            }
        }
        /// <summary>
        /// 计算结果
        /// </summary>
        /// <param name="input1"></param>
        /// <param name="input2"></param>
        /// <returns></returns>
        public static decimal Eval(string input1, string input2)
        {
            try
            {
                string s = "";
                // When input2 has no leading operator it replaces input1 entirely instead of
                // extending it. Eval("5", "3") evaluates "3", while Eval("5", "*3") evaluates
                // "5*3". Null or empty input2 fails at First() inside the try, so it surfaces as
                // the fixed-message Exception.
                if (!"+-*/".Contains(input2.First()))
                {
                    s = input2;
                }
                else
                {
                    s = input1 + input2;
                }
                return s.Eval();
            }
            catch
            {
                throw new Exception("公式输入不正确");
            }
        }
    }
}
