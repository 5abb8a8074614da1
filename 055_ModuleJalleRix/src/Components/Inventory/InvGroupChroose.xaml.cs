using System.Windows;
using System.Windows.Controls;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// InvGroupChroose.xaml 的交互逻辑
    /// </summary>
    public partial class InvGroupChroose : UserControl
    {
        /// <summary>
        /// 父级节点编码，必须标记
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 是否剔除父结点的选择
        /// 1、如果WBS或物料列表，不允许选择仅选择WBS或物料（一个物料也是一个WBS）才设置此项为真，
        /// 但是目前这个UI界面只有物资管理，可以不设置
        /// 2、如果是费用项编码不允许选择
        ///        这个类型的费用科目不能与物料关联使用（只能与公司，项目类型关联）
        ///        因为（父类透支的时候不得留有余额）
        ///        而且现在的费用科目 预算、报销、实际发生都使用同一个费用科目电表数
        ///        还没有扩展为管理费用、施工费用使用一个费用科目电表数
        ///        所以 可能一个费用科目有多个费用类型（管理费用、施工费用相同）
        /// 3、如果是项目编码也可以不设置藐视
        /// </summary>
        public bool SkepParentNode { get; set; }

        /// <summary>
        /// ItemCode and SkepParentNode are set only after construction, so here they are still null
        /// and false.
        /// </summary>
        public InvGroupChroose()
        {
            // _cmbInvGroup is null until this call loads the XAML.
            InitializeComponent();
        }
    }
}
