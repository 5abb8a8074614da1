/*
 * Builds the main assort page from a master grid of assorts, a detail grid tied to it and a
 * convert frame with its own toolbar. The constructor links the grids first, then initializes the
 * convert frame, then focuses the master grid.
 */
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Assort
{
    public class AssortMainPageViewModel : PageViewModel
    {

        private FrameAssortConvert _VmAssortConvert;

        public FrameAssortConvert VmAssortConvert {
            get { return _VmAssortConvert ?? (this._VmAssortConvert = new FrameAssortConvert(this).UseComponent(
                        new ToolBarAssortConvert(this.Container)) as FrameAssortConvert); }
        }

        public ProjAssortGridFrame FrameAssort { get; set; }
        public ProjAssortDetailGridFrame FrameAssortDetail { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public AssortMainPageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            FrameAssort = new ProjAssortGridFrame(Module.JalleRix.Common.VmUnity.Instance.ProjAssortDataCore)
                .UseComponent(new ToolBarAssort(Container), new ProjAssortCRUD(), Container) as ProjAssortGridFrame;
            // _ProjAssortFrame is set in the initializer, so it is already in place when
            // UseComponent runs, because the detail frame's ComponentInit filters on and
            // subscribes to it.
            FrameAssortDetail = new ProjAssortDetailGridFrame(Module.JalleRix.Common.VmUnity.Instance.ProjAssortDetailDataCore)
            {
                _ProjAssortFrame = this.FrameAssort
            }
               .UseComponent(new ToolBarAssortDetail(Container), new ProjAssortDetailCRUD(), Container) as ProjAssortDetailGridFrame;
            // The detail grid shares the master's Am, which the detail CRUD passes to
            // Transaction.Create.
            FrameAssortDetail.DataView.Am = FrameAssort.DataView.Am;
            this.VmAssortConvert.InitForAssort();
            this.VmAssortConvert.VmMain = this;
            FrameAssort.SetFocused();
        }

        /// <summary>
        /// Releases the convert frame and then both grids.
        /// </summary>
        public override void Dispose()
        {
            this.VmAssortConvert.Dispose();
            this.FrameAssort.Dispose();
            this.FrameAssortDetail.Dispose();
        }
    }
}
