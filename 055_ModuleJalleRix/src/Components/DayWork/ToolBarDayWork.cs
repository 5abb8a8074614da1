/*
 * Toolbar for a day-work grid frame that fixes its display name, search hint and the caption of
 * the create button. It also adds a paste command and the btn_RCJ command, both of which hand the
 * work to the attached frame.
 */
namespace Module.JalleRix.Components.DayWork
{
    using System.Windows;
    using Prism.Commands;
    using Unity;
    using ZALRIZA.AppBase.DataView;
    using ZALRIZA.AppBase.DbCore;
    using AlriVik.Frame.Common;
    using AlriVik.Frame.EditForm;
    using AlriVik.Frame.GridTable;
    using AlriVik.Frame.ViewModel;

    /// <summary>
    /// 计日工工具栏model
    /// </summary>
    [ToolBar((Operations)30435)]
    public class ToolBarDayWork : DataBar
    {
        /// <summary>
        /// The frame cast to RcjDayWorkFrameGrid, or null when the attached frame is of another
        /// type.
        /// </summary>
        private RcjDayWorkFrameGrid _Frame
        {
            get
            {
                return Frame as RcjDayWorkFrameGrid;
            }
        }

        /// <summary>
        /// 显示的名字
        /// </summary>
        public override string Name
        {
            // Always returns the fixed caption; a value that is set goes to the base but is not
            // read back here.
            get
            {
                return "计日工";
            }
            set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// 工具数据栏构造函数
        /// </summary>
        /// <param name="Container"></param>
        public ToolBarDayWork(IUnityContainer Container)
            : base(Container)
        {
            this.SearchTip = "请输入";
            // Renames the existing create bar item, so the base constructor must already have
            // registered UICreateCommand.
            this.GetBarItem("UICreateCommand").Content = "新建";
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="args"></param>
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Assigned after base initialization; the paste command hands this.Frame to
            // CopyPastManager together with two fixed flags.
            UIPastCommand = new DelegateCommand(() =>
            {
                CopyPastManager.Past_RcjDayWork(this.Frame, true, false);
            });
            btn_RCJ = new DelegateCommand(() =>
            {
                // Opens the frame's own material chooser, which needs _Frame to be non-null.
                _Frame.OpenChroseRcj();
            });
        }

        /// <summary>
        /// 快捷注册 添加人材机
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "添加人材机", ODR = 100)]
        public DelegateCommand btn_RCJ { get; set; }
    }
}
