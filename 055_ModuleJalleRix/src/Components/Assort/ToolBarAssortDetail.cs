/*
 * Toolbar for the detail grid. Its replace command asks the detail CRUD to run the picker for the
 * focused row.
 */
using MahApps.Metro.IconPacks;
using Prism.Commands;
using DevExpress.Xpf.Bars;
using ZALRIZA.AppBase.DataView;
using Unity;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using Module.JalleRix.Common;

namespace Module.JalleRix.Components.Assort
{
    [ToolBarAttribute(Op_WAndH.ProjAssortDetail)]
    public class ToolBarAssortDetail : DataBar
    {
        private ProjAssortDetailGridFrame _Frame => Frame as ProjAssortDetailGridFrame;

        /// <summary>
        /// The CRUD is looked up through the component system on every access.
        /// </summary>
        private ProjAssortDetailCRUD _CRUD => (this as IDataViewComponent).GetComponent<ProjAssortDetailCRUD>();

        public override string Name
        {
            get { return "配合比明细"; }
            set => base.Name = value;
        }

        public ToolBarAssortDetail(IUnityContainer Container) : base(Container)
        {
            this.SearchTip = $"请输入";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Built in ComponentInit, so it is null before then. ObservesProperty re-queries
            // FocusedRowNotNull, which enables the command only while a row is focused.
            this.btn_ReplaceRCJ = new DelegateCommand(() => _CRUD.OpenChroseRcj(this.Frame.FocusedRow), () => this.FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
        }

        [ToolBarAttribute(Operations.None, null, DisplayName = "替换人材机", DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.1)]
        public DelegateCommand btn_ReplaceRCJ { get; set; }

    }
}
