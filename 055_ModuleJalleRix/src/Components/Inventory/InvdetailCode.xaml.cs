/*
 * Code-behind for a numbering dialog in which the user enters a starting item code and picks a
 * range, either all items or the current node. The control is its own DataContext, so bindings
 * read CodeRangeTypes, CodeRange and the other properties directly. btn_Accept_Click checks that
 * the code is not empty and at most 12 characters, pads it with zeros to 12 characters and reads
 * the parent-skip checkbox. It returns false when the input is rejected.
 */
using System.ComponentModel;
using System.Windows.Controls;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.Inventory 
{
    /// <summary>
    /// InvdetailCode.xaml 的交互逻辑
    /// </summary>
    public partial class InvdetailCode : UserControl
    {
        public string CurrentInv { get; set; }
        public string ItemCode { get; set; }
        public bool IgnoreParentNode { get; set; }
        public bool DisibleContinuous { get; set; }
        /// <summary>
        /// The sequence is rebuilt on every read, so the Child entry shows whatever CurrentInv
        /// holds at that moment.
        /// </summary>
        public System.Collections.IEnumerable CodeRangeTypes { get { return listSource(); } }

        EnumCodeRange _CodeRange;
        public EnumCodeRange CodeRange
        {
            get { return _CodeRange; }
            set
            {
                _CodeRange = value;
                // The chained assignment sets IsEnabled and then IsReadOnly to false. Only the All
                // range enables _DisibleContinuous again, so Child leaves it disabled.
                _DisibleContinuous.IsReadOnly = _DisibleContinuous.IsEnabled = false;
                if (value == EnumCodeRange.All)
                {
                    _DisibleContinuous.IsEnabled = true;
                }
            }
        }
        System.Collections.IEnumerable listSource()
        {
            yield return new { Value = "所有清单", Key = EnumCodeRange.All };
            yield return new { Value = CurrentInv, Key = EnumCodeRange.Child };
        }

        public enum EnumCodeRange
        {
            [Description("所有清单")]
            All = 0,
            [Description("当前选择节点及其子级点")]
            Child = 1,
        }
        public InvdetailCode()
        {
            InitializeComponent();
            // With this default, accepting without edits gives ItemCode "100000000000".
            _spItemCode.Text = "1";
            CodeRange = EnumCodeRange.All;
            IgnoreParentNode = true;
            DisibleContinuous = true;
            this.DataContext = this;
        }
        public bool btn_Accept_Click()
        {
            if (string.IsNullOrEmpty(_spItemCode.Text))
            {
                Messagebox.MessageShow("请输入编号");
                return false;
            }
            if (_spItemCode.Text.Length > 12)
            {
                Messagebox.MessageShow("长度须在12个字符以内");
                return false;
            }
            ItemCode = _spItemCode.Text;
            // The code is padded on the right with zeros up to 12 characters. For example, "12"
            // becomes "120000000000", and a 12-character input is left unchanged.
            for (int i = _spItemCode.Text.Length; i < 12; i++)
            {
                ItemCode += "0";
            }

            // An unchecked or null checkbox gives false.
            IgnoreParentNode = _SkepParentNode.IsChecked.GetValueOrDefault();
            return true;
        }
    }
}
