/*
 * Declares a toolbar named 人工 with a search tip and two commands, 计算 and 恢复定额公式, exposed as
 * buttons through ToolBar attributes. Neither command is assigned here, so both stay null unless
 * they are set after construction.
 */
using ZALRIZA.AppBase.DataView;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Manual
{
    /// <summary>
    /// 调价方式公式  提供装载人材机的来源功能
    /// </summary>
    public class ToolBarFormula : ViewModelToolBar
    {
        public override string Name { get => "人工"; set => base.Name = value; }
        public ToolBarFormula(Unity.IUnityContainer Container) : base(Container)
        {
            this.SearchTip = "请输入";
        }
        #region 工具条方法
        /// <summary>
        /// 计算
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "计算")]
        public Prism.Commands.DelegateCommand barbtn_Calculate { get; set; }

        /// <summary>
        /// 恢复定额公式
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "恢复定额公式")]
        public Prism.Commands.DelegateCommand barbtn_Recovery { get; set; }

        #endregion
    }
}
