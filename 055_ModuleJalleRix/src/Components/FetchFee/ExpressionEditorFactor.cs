/*
 * Opens a modal editor for one fee item's formula and validates it before saving. The editor view
 * model holds the formula text, and a tree of the fee's items sits beside it; operator buttons and
 * double-clicks on an item both insert text at the caret through AppendSormula. On "应用", checkF
 * tests that the expression evaluates, and CheckFormula tests that every name resolves to an item,
 * following referenced formulas recursively. The formula reaches feeItem only when both checks
 * pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using Unity;
using DataTable = System.Data.DataTable;

namespace Module.JalleRix.Components.FetchFee
{
    public static class ExpressionEditorFactor
    {
        public static void FeeExpress(this IUnityContainer Container, Fee fee, FeeItem feeItem)
        {
            // Registers the editor page with its view model and resolves the editor, whose fields
            // are then filled from the item being edited.
            var VMF = Container.Factor<PageViewModelFactory, FeeExpressionEditorPageViewModel>(a => { a.Register<FeeExpressionEditorPage, FeeExpressionEditorPageViewModel>(); a.Combin(); });
            VMF.ResultName = feeItem.Name;
            VMF.Formula = feeItem.Formula;
            Action<IDialogCommand> cmdAct = (IDialogCommand i) =>
            {
                VMF.AppendSormula(i.Tag.ToString());
            };

            // Each button inserts its tag, not its caption, so "÷" writes "/" and "(..)" writes
            // "()" with the caret left after both characters.
            VMF.SymbolButtons = new List<IDialogCommand>
            {
                EditCommandFactor.CreateCommand("+",cmdAct,tag:"+"),
                EditCommandFactor.CreateCommand("-",cmdAct,tag:"-"),
                EditCommandFactor.CreateCommand("*",cmdAct,tag:"*"),
                EditCommandFactor.CreateCommand("÷",cmdAct,tag:"/"),
                EditCommandFactor.CreateCommand("(..)",cmdAct,tag:"()"),
            };
            // A read-only tree of fee items acts as a picker; double-clicking a row inserts that
            // row's Name into the formula.
            var VmItem = Container.Factor<GridViewModelFactory, TreeViewModel<FeeItem>>(a => { a.Register<TreeViewModel<FeeItem>>(); a.Combin(); });
            VmItem.ViewTree.AllowEditing = false;
            VmItem.CurrentDoubleClickCommand = new Prism.Commands.DelegateCommand<object>(
                    (o) =>
                    {
                        VMF.AppendSormula(VmItem.FocusedRow.Name);
                    }
                    );
            // Only items of this fee are listed, in ODR order.
            VmItem.LoadAsync(() => VmItem.DataService.DataSource.Where(m => m.Fee_ID == fee.ID).OrderBy(m => m.ODR).ToList());
            VMF.SourceView = VmItem.VmFactor.View;
            var pan = new EditPanel(VMF.VmFactor.View) { Caption = "表达式编辑" };
            pan.CreateRCmd("应用", (IDialog dia) =>
            {
                try
                {
                    // An empty formula skips both checks and is saved as it is.
                    if (!string.IsNullOrEmpty(VMF.Formula))
                    {
                        checkF(VMF.Formula);
                        CheckFormula(VmItem.DataService.DataSource.ToList(), VMF.Formula, new List<string>());
                    }
                }
                catch (Exception ex)
                {
                    // Any failure from either check is shown and the dialog stays open, so the
                    // item keeps its old formula.
                    Messagebox.MessageShow(ex.Message, MessageBoxImage.Hand);
                    return;
                }
                feeItem.Formula = VMF.Formula;
                dia.Close();
                // Both buttons dispose the tree view model after closing, because it is created
                // anew on each call.
                VmItem.Dispose();
            });
            pan.CreateRCmd("关闭", (IDialog dia) =>
            {
                dia.Close();
                VmItem.Dispose();
            });

            // Shown modally at 800 by 600, so the call returns only after one of the two buttons
            // closes it.
            pan.ToForm(800,600).ShowDialog();
        }
        /// <summary>
        /// Checks only that the expression can be computed, by replacing every run of Latin letters
        /// or CJK characters with 1 and evaluating the rest.
        /// </summary>
        public static decimal checkF(string f)
        {
            Regex gex = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+");
            // Longest names are replaced first: for "A+AB", replacing "AB" then "A" gives "1+1",
            // while the other order would leave "1+1B", which cannot be evaluated.
            var lNames= gex.Matches(f).Cast<Match>().Select(m=>m.Value).OrderByDescending(m=>m.Length).ToList();
            lNames.ForEach(m => { f = f.Replace(m.ToString(), "1"); });
            return f.Eval();
        }
        static void CheckFormula(List<FeeItem> lsff, string Formula, List<string> names)
        {
            // Splitting on the four operators and parentheses leaves the operands: "A*(B+2)" gives
            // "A", "", "B", "2", "".
            List<string> lsF = Regex.Split(Formula, @"\+|\-|\*|\/|\(|\)").ToList();
            lsF.Remove("");
            foreach (string sf in lsF)
            {
                if (string.IsNullOrEmpty(sf)) continue;
                // Numbers are parsed with the invariant culture, so "2.5" counts as a number
                // whatever the user's locale.
                if (!decimal.TryParse(sf, NumberStyles.Number, CultureInfo.InvariantCulture, out _))
                {
                    var fi = lsff.Where(m => m.Name == sf).FirstOrDefault();
                    if (fi == null)
                    {
                        // The exception message names the operand that matched no item Name.
                        throw new Exception("无法找到" + sf);
                    }
                    // A name already being checked further up is not checked again, so formulas
                    // that refer to each other end.
                    if (!string.IsNullOrEmpty(fi.Formula) && !names.Contains(sf))
                        CheckFormula(lsff, fi.Formula, names.Concat(new[] { sf }).ToList());
                }

            }
            Console.WriteLine("-------------------------------------");
        }
        public static decimal Eval(this string ChangeFormula)
        {
            DataTable dt = new DataTable();
            // DataTable.Compute evaluates the string as a data column expression, and its result
            // is converted to decimal; syntax errors surface as exceptions.
            return Convert.ToDecimal(dt.Compute(ChangeFormula, null));
        }
    }
}
