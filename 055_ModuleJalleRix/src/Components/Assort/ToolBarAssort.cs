/*
 * Toolbar for the master assort grid. It renames the create button, pastes through
 * CopyPastManager, and adds commands to add from the foundation library, copy-and-create,
 * calculate all, and open the destination page. Commands declared as expression-bodied properties
 * build a new DelegateCommand on each read.
 */
using MahApps.Metro.IconPacks;
using Prism.Commands;
using Prism.Unity;
using System.Windows;
using Unity;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using DevExpress.Xpf.Bars;
using ZALRIZA.AppBase.Model.WandH;
using Module.JalleRix.Components.Assort;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using Module.JalleRix.Common;

namespace Module.JalleRix.Components.Assort
{
    [ToolBarAttribute(Op_WAndH.ProjAssort)]
    public class ToolBarAssort : DataBar
    {
        private ProjAssortGridFrame _Frame => this.Frame as ProjAssortGridFrame;

        public override string Name {
            get { return "配合比"; }
            // The getter always returns the fixed caption, so an assigned name is forwarded to the
            // base but never read back here.
            set => base.Name = value;
        }

        public ToolBarAssort(IUnityContainer Container) : base(Container)
        {
            this.SearchTip = $"请输入";
            GetBarItem(nameof(this.UICreateCommand)).Content = $"新建";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Assigned after base.ComponentInit so that this paste handler is the one in place.
            this.UIPastCommand = new DelegateCommand(() => {
                CopyPastManager.Past_ProjAssort(this.Frame, true, false);
            });
        }


        [ToolBarAttribute(Operations.None, null, DisplayName = "从定额添加", Kind = PackIconMaterialKind.Plus, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100)]
        public DelegateCommand btn_OpenFound => new DelegateCommand(_Frame.NewAssortFromFound);

        [ToolBarAttribute(Operations.None, null, DisplayName = "复制新建", ODR = 100.11)]
        public DelegateCommand btn_CopyCreate => new DelegateCommand(() => {
            // Copy runs before paste, so the copied rows are pasted straight back as new rows.
            this.UICopyCommand?.Execute();
            this.UIPastCommand?.Execute();
        });

        [ToolBarAttribute(Operations.None, null, DisplayName = "计算全部", Kind = PackIconMaterialKind.Calculator, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand btn_Calculate => new DelegateCommand(CalOnce.Assort_CALL);

        [ToolBarAttribute(Operations.None, null, DisplayName = "人材机去向...", Kind = PackIconMaterialKind.ArrowRightBoldBox, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand OpenRcjDestination => new DelegateCommand(() => RcjDestinationPageViewModel.ShowFrom(Container));

    }
}
