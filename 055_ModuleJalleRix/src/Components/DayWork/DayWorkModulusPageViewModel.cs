/*
 * Edits the project configuration's day-work formulas and checks them whenever a configuration
 * property changes. Each change runs Verify, which tests the manual, material and machine formulas
 * in that order. On a failure it shows a message and writes "*1" into the changed property.
 * Otherwise it executes ApplayArgsCommand, which the day-work page supplies to reprice its rows. A
 * formula is checked by prefixing a 1 to form a complete expression and evaluating that with
 * DynamicExpresso.
 */
using Module.JalleRix;
using Module.JalleRix.Common;
using DevExpress.Xpf.Editors;
using DynamicExpresso;
using MahApps.Metro.IconPacks;
using Prism.Commands;
using Prism.Mvvm;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Unity;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Infrastucture.Interface;

namespace Module.JalleRix.Components.DayWork
{
    public class DayWorkModulusPageViewModel : ZALRIZA.AppBase.FrameCore.EditValuePageViewModel<ZALRIZA.AppBase.Model.WandH.ProjectConfig>
    {
        public override FrameworkElement View { get; set; } = new DayWorkModulusPage();


        public ProjectConfig PConfig => ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig;

        #region 核心事件
        public DelegateCommand ApplayArgsCommand { get; set; }
        #endregion

        public DayWorkModulusPageViewModel(IUnityContainer Container) : base(Container)
        {
            EditValue.SetValue(dbProject.PConfig);
            // Any property change on the config, not only a formula change, triggers verification
            // and, if all formulas pass, recalculation.
            dbProject.PConfig.PropertyChanged += (s, e) => { PropertyChangedEventHandler(s, e); };
        }

        private void PropertyChangedEventHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var type = PConfig.GetType();
            // The changed property is looked up by name through reflection so it can be reset
            // below.
            var property = type.GetProperty(e.PropertyName);
            var verifyM = Verify();
            if (!string.IsNullOrEmpty(verifyM))
            {
                AlriVik.Frame.Controls.Messagebox.MessageShow(verifyM, MessageBoxImage.Hand);
                // "*1" is itself valid: GetModulus turns it into "1*1", a neutral factor.
                property.SetValue(PConfig, "*1");
                return;
            }

            // Null-conditional because the command is only set once the day-work page has
            // completed composition.
            ApplayArgsCommand?.Execute();
        }

        /// <summary>
        /// 验证表达式的正确性
        /// </summary>
        /// <returns></returns>
        public string Verify()
        {
            // Returns the first failing formula's message, or an empty string when all three pass.
            var VerifyMessage = "";

            if (!GetModulus(PConfig.DayWorkManualFormula, out VerifyMessage))
            {
                return VerifyMessage;
            }

            if (!GetModulus(PConfig.DayWorkMaterialFormula, out VerifyMessage))
            {
                return VerifyMessage;
            }

            if (!GetModulus(PConfig.DayWorkMachineFormula, out VerifyMessage))
            {
                return VerifyMessage;
            }

            return VerifyMessage;
        }

        /// <summary>
        /// 判断公式是否正确
        /// </summary>
        /// <param name="input"></param>
        /// <param name="VerifyMessage"></param>
        /// <returns></returns>
        static bool GetModulus(string input, out string VerifyMessage)
        {
            VerifyMessage = "";
            try
            {
                string s = "";
                // Examples: empty becomes "1*1", "1.2" becomes "1*1.2", "*1.1" becomes "1*1.1" and
                // "+5" becomes "1+5". This accepts both a bare factor and a modifier that starts
                // with an operator.
                if (string.IsNullOrEmpty(input))
                {
                    s = "1*1";
                }
                else if (!("+-*/").Contains(input.First()))
                {
                    s = "1*" + input;
                }
                else
                {
                    s = "1" + input;
                }

                var interpreter = new Interpreter();
                // Only whether evaluation throws matters; the result is discarded, and any
                // exception yields false with a message naming the input.
                var r = interpreter.Eval<decimal>(s);
            }
            catch
            {
                VerifyMessage = $"公式 {input} 不正确";
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获得公式汇总后的结果
        /// </summary>
        /// <param name="input1"></param>
        /// <param name="input2"></param>
        /// <returns></returns>
        static decimal Eval(string input1, string input2)
        {
            try
            {
                string s = "";
                // An input2 without a leading operator replaces input1, while one with an operator
                // applies to it. For example, input1 "100" and input2 "*1.1" give "100*1.1" = 110.
                // An empty input2 makes First throw, which surfaces as the generic exception
                // below.
                if (!("+-*/").Contains(input2.First()))
                {
                    s = input2;
                }
                else
                {
                    s = input1 + input2;
                }

                var interpreter = new Interpreter();
                return interpreter.Eval<decimal>(s);
            }
            catch
            {
                throw new System.Exception("公式输入不正确");
            }

        }
    }
}
