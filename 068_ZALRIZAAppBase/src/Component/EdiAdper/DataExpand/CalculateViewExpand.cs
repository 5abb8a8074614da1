using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Component.EdiAdper.DataExpand
{
    /// <summary>
    /// Wraps a fee formula so its operands can be rewritten to refer to other formulas by name.
    /// </summary>
    public class CalculateViewExpand : AdperExpandItemBase<FeeFormula>
    {
        public CalculateViewExpand(FeeFormula data) : base(data)
        {
        }


        public enum NewFormulaField
        {
            Name, Code, 费用文件标识
        }

        public static void GenNewFormula(IEnumerable<CalculateViewExpand> fs, CalculateViewExpand ff, NewFormulaField newFormulaField)
        {
            // Formulas marked IsFqt are cleared and so come out empty.
            if (ff.Value.IsFqt)
            {
                ff.Value.Formula = null;
            }

            if (string.IsNullOrEmpty(ff.Value.Formula))
            {
                return;
            }
            // Each operand is matched against the other formulas by Name or Code and replaced by
            // that formula's Name; unmatched operands become the marker "无".
            var oldFormulaValue = ff.Value.Formula.SplitOperation()
                .Select(m =>
                {
                    switch (newFormulaField)
                    {
                        case NewFormulaField.Name:
                            return fs.FirstOrDefault((mm) => mm.Value.Name == m)?.Value.Name ?? "无";
                        case NewFormulaField.Code:
                            return fs.FirstOrDefault((mm) => mm.Value.Code == m)?.Value.Name ?? "无";
                        default: return "无";
                    }
                }).Where(m => !string.IsNullOrEmpty(m));

            var placeholder = ff.Value.Formula.FormulaToPlaceholder();

            // Operands are put back into the placeholder template, then every marker is removed
            // together with the non-word characters before it, dropping an unmatched operand and
            // its preceding operator. A marker left leading the formula goes with the non-word
            // characters after it; a lone marker stays.
            string result = Regex.Replace(string.Format(placeholder, oldFormulaValue.ToArray())
                , @"\W+无", "");
            result = Regex.Replace(result, @"^无\W+", "");

            ff.Value.Formula = result;
        }

    }
}
