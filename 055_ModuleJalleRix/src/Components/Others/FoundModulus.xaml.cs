/*
 * Lets the user pick adjustment-factor items and enter three adjustment formulas, for manual
 * labour, material and machinery. The control binds to its own view model and copies the list box
 * selection into SelectFoundItems on each change, and setting FoundSource preselects the whole
 * list. Verify checks the three formulas in order by normalising each into an expression starting
 * with 1 and evaluating it with DynamicExpresso. SetCoefficientFormula chooses, by a row's unit
 * and GljType, which formula replaces that row's formula.
 */
using DynamicExpresso;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.Others
{
    /// <summary>
    /// FoundModulus.xaml 的交互逻辑
    /// </summary>
    public partial class FoundModulus : UserControl
    {
        public FoundModulusViewModel FoundModulusViewModel;
        public FoundModulus()
        {
            InitializeComponent();
            FoundModulusViewModel = new FoundModulusViewModel();
            this.DataContext = FoundModulusViewModel;
            // SelectedItems is cast to ObservableCollection<object>, so the list box must expose
            // that type; every item must also be a Found, or the lazy Cast throws when the
            // sequence is enumerated.
            this.ListBox.SelectedIndexChanged += (s, e) =>
            {
                FoundModulusViewModel.SelectFoundItems = ((ObservableCollection<object>)ListBox.SelectedItems).Cast<Found>();
            };
        }
        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll()
        {
            // FoundSource must be set before this runs; each of its items is added to the list box
            // selection.
            foreach (var item in FoundModulusViewModel.FoundSource)
            {
                ((ObservableCollection<object>)ListBox.SelectedItems).Add(item);
            }
        }

    }

    /// <summary>
    /// 判断对象类型  转成 Found类型
    /// </summary>
    public class ListItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return new List<Found>(); //为空时返回空集合，否则直接返回原对象
            }
            return value;
        }

        /// <summary>
        /// Returns the value unchanged, so an empty list produced by Convert comes back as that
        /// list and not as null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// 调价方式--VewModel
    /// </summary>
    public class FoundModulusViewModel : BindableBase
    {
        /// <summary>
        /// Backing fields for the three Formula properties; they are null when the constructor
        /// runs.
        /// </summary>
        private string Manual;
        private string Material;
        private string Machine;
        /// <summary>
        /// 全部数据
        /// </summary>
        private List<Found> _FoundSource;
        /// <summary>
        /// 选中数据
        /// </summary>
        private IEnumerable<Found> _SelectFoundItems;
        /// <summary>
        /// All three backing fields are still null when this runs, so each formula starts as "*1".
        /// </summary>
        public FoundModulusViewModel()
        {
            //判断是否存在调价模板 传递
            FormulaManual = (string.IsNullOrEmpty(this.Manual) || this.Manual == "0") ? "*1" : "*" + this.Manual;
            FormulaMaterial = (string.IsNullOrEmpty(this.Material) || this.Manual == "0") ? "*1" : "*" + this.Material;
            FormulaMachine = (string.IsNullOrEmpty(this.Machine) || this.Manual == "0") ? "*1" : "*" + this.Machine;
            //防止出现连续的**符号
            FormulaManual = FormulaManual.Replace("**", "*");
            // Collapses a doubled operator: a stored value "*1.1" prefixed to "**1.1" becomes
            // "*1.1".
            FormulaMaterial = FormulaMaterial.Replace("**", "*");
            FormulaMachine = FormulaMachine.Replace("**", "*");


        }
        /// <summary>
        /// 全部数据
        /// </summary>
        public List<Found> FoundSource
        {
            get { return _FoundSource; }
            set
            { 
                SetProperty(ref _FoundSource, value);
                // Assigning a new source also selects all of it, so SelectFoundItems equals
                // FoundSource until the list box selection changes.
                SelectFoundItems = value;
            }
        }

        /// <summary>
        /// 选中的数据
        /// </summary>
        public IEnumerable<Found> SelectFoundItems
        {
            get { return _SelectFoundItems; }
            set { SetProperty(ref _SelectFoundItems, value); }
        }
        public string FormulaManual
        {
            get
            {
                return Manual;
            }

            set
            {
                SetProperty(ref Manual, value);
            }
        }

        public string FormulaMaterial
        {
            get
            {
                return Material;
            }

            set
            {
                SetProperty(ref Material, value);
            }
        }

        public string FormulaMachine
        {
            get
            {
                return Machine;
            }

            set
            {
                SetProperty(ref Machine, value);
            }
        }
        /// <summary>
        /// 验证调价系数公式并返回错误文本
        /// </summary>
        /// <returns></returns>
        public string Verify()
        {
            // Stops at the first invalid formula, in the order manual, material, machine, and
            // returns its message; an empty string means all three evaluate.
            string VerifyMessage = string.Empty;
            if (!GetModulus(FormulaManual, out VerifyMessage))
                return VerifyMessage;
            if (!GetModulus(FormulaMaterial, out VerifyMessage))
                return VerifyMessage;
            if (!GetModulus(FormulaMachine, out VerifyMessage))
                return VerifyMessage;
            return VerifyMessage;
        }
        /// <summary>
        /// 验证公式是否可以计算
        /// </summary>
        /// <param name="input"></param>
        /// <param name="VerifyMessage"></param>
        /// <returns></returns>

        static bool GetModulus(string input, out string VerifyMessage)
        {
            VerifyMessage = "";
            try
            {
                string output = "";

                // Normalises the input into an expression starting with 1: empty gives "1*1" and
                // "1.1" gives "1*1.1", while "*1.1" and "+5" only get the leading 1, giving
                // "1*1.1" and "1+5".
                if (string.IsNullOrEmpty(input))
                    output = "1*1";
                else if (!"*/-+".Contains(input.First()))
                    output = "1*" + input;
                else
                    output = "1" + input;
                var interpreter = new Interpreter();
                // The value is discarded; any parse or evaluation exception turns into false with
                // a fixed message.
                interpreter.Eval<decimal>(output);
                return true;
            }
            catch
            {
                VerifyMessage = "公式输入不正确";
                return false;
            }



        }
        /// <summary>
        /// 检验取得结果
        /// </summary>
        /// <param name="input1"></param>
        /// <param name="input2"></param>
        /// <returns></returns>

        static decimal Eval(string input1, string input2)
        {
            try
            {
                string output = "";

                if (!"*/-+".Contains(input2.First()))
                    output = input2;
                else
                    output = input1 + input2;

                var interpreter = new Interpreter();
                return interpreter.Eval<decimal>(output);

            }
            catch
            {
                throw new Exception("公式输入不正确");
            }
        }
        /// <summary>
        /// 改变原始公式
        /// </summary>
        /// <param name="Unit"></param>
        /// <param name="GljType"></param>
        /// <param name="ChangeFormula"></param>
        /// <returns></returns>
        public string SetCoefficientFormula(string Unit, long GljType, string ChangeFormula)
        {
            // An empty Unit, or a Unit of "%", keeps the row's own formula.
            if (string.IsNullOrEmpty(Unit)
                || string.IsNullOrEmpty(Unit))
                return ChangeFormula;
            if (!Unit.Equals("%"))
            {
                // Other units take the matching formula by GljType: 人工调价 gives FormulaManual, 材料调价
                // gives FormulaMaterial and 机械调价 gives FormulaMachine; any other type keeps
                // ChangeFormula.
                switch ((ZALRIZA.AppBase.Common.GljType)GljType)
                {
                    case ZALRIZA.AppBase.Common.GljType.人工调价: return FormulaManual;
                    case ZALRIZA.AppBase.Common.GljType.材料调价: return FormulaMaterial;
                    case ZALRIZA.AppBase.Common.GljType.机械调价: return FormulaMachine;
                    default:
                        break;
                }
            }
            return ChangeFormula;
        }
    }
    /// <summary>
    /// 调价系数实体
    /// </summary>
    public class Found
    {
        /// <summary>
        /// Identifies the item alongside the displayed Name.
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 显示的文本
        /// </summary>
        public string Name { get; set; }
    }
}
