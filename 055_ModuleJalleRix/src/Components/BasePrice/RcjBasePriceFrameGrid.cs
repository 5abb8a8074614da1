/*
 * Defines the base-price grid view and its tab toolbar. The grid highlights the Price and Ratio
 * columns with format conditions and limits the Ratio spin editor to a minimum of 1. The toolbar's
 * create command adds a new RcjBasePrice row with a placeholder name through the grid's CRUD
 * object.
 */
using DevExpress.Xpf.Editors.Settings;
using Prism.Commands;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.BasePrice
{
    public class RcjBasePriceFrameGrid : FrameGridViewModel<RcjBasePrice>
    {
        public RcjBasePriceFrameGrid(DbDataCore dataView) : base(dataView)
        {
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            this.GridControl.AddFormatConitionto("Price");
            this.GridControl.AddFormatConitionto("Ratio");
            // Runs after base.ComponentInit, which must already have built GridControl and its
            // Ratio column; the spinner then stops at 1 on the low end.
            this.GridControl.ColumnEditSettings<SpinEditSettings>("Ratio").MinValue = decimal.One;
        }
    }
    [ToolBar(Operations.TabUI, null, 1000)]
    public class ToolBarBasePrice : DataBar
    {
        RcjBasePriceFrameGrid _Frame => this.Frame as RcjBasePriceFrameGrid;
        public override string Name { get => "基础费用"; set => base.Name = value; }
        public ToolBarBasePrice(Unity.IUnityContainer Container) : base(Container)
        {
            this.SearchTip = "请输入";
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            this.UICreateCommand = new DelegateCommand(() =>
            {
                _Frame.CRUD.Create(new RcjBasePrice() { Name = "请输入名称" });
            });
        }
    }
}
