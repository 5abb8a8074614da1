/*
 * Assembles the inventory page around one InvDetailDataCore, which both the group tree and the
 * detail tree are built on. The detail frame holds a reference to the group frame, and the found
 * grid is built from the detail frame. The custom and advanced foundation trees are created
 * lazily. Their choose events hand the chosen entries to InvDetailFoundOperate together with the
 * detail frame and the found grid.
 */
using Module.JalleRix.Common;
using Module.JalleRix.Components.FoundCustom;
using Module.JalleRix.Components.Foundation;
using Unity;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Component.FoundAdv;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Components.Inventory
{
    public class InvPageViewModel : PageViewModel
    {
        /// <summary>
        /// 定额库表格视图模型
        /// </summary>
        FoundCustom.FrameFCFoundationTree _VmFoundCustomTree;
        /// <summary>
        /// Created on first access; the constructor's search-panel call is that first access.
        /// </summary>
        public FrameFCFoundationTree VmFoundCustomTree => _VmFoundCustomTree ?? (_VmFoundCustomTree = FrameFCFoundationTree.NewFoundCustomTree(Container));

        /// <summary>
        /// 定额树视图模型
        /// </summary>
        FoundAdvTreeViewModel _VmFoundAdv;
        public FoundAdvTreeViewModel VmFoundAdv => _VmFoundAdv ?? (_VmFoundAdv = VmUnityFactor.NewFoundAdvTreeViewModel);

        public InvDetailDataCore DataViewInvDetail { get; set; }
        public FrameTreeInvDetail InvDetailFrame { get; set; }

        public FrameViewCore InvGroupFrame { get; set; }

        public FrameViewCore InvFound { get; set; }
        public TreeDataCore<FeeFormula> InvFormula { get; set; }
        public TreeDataCore<FeeFormula> FoundFormula{ get; set; }



        public InvPageViewModel(Unity.IUnityContainer Container):base(Container)
        {
            //清单目录数据核心
            DataViewInvDetail = new InvDetailDataCore("清单目录");

            // Each frame gets its own InvDetailCRUD instance and toolbar, but both share
            // DataViewInvDetail.
            InvGroupFrame = new FrameTreeInvGroup(DataViewInvDetail).UseComponent(new InvGroupBar(Container), new InvDetailCRUD(),Container);
            // The result of UseComponent is cast back with as so that InvDetailFrame keeps its
            // concrete type.
            InvDetailFrame = new FrameTreeInvDetail(DataViewInvDetail) { InvGroup = InvGroupFrame }.UseComponent(new InvDetailBar(Container), new InvDetailCRUD(), Container) as FrameTreeInvDetail;
            InvFound = new InvFoundFrameGrid(InvDetailFrame).UseComponent(new InvFoundBar(Container), new InvFoundCRUD(),Container);
            InvGroupFrame.DataView.Am = DataViewInvDetail.Am;
            // FrameTreeInvGroup ignores the argument and focuses a 分部分项 row instead.
            InvGroupFrame.SetFocused(null);

            //开启查询面板
            VmFoundCustomTree.GridControl.View.ShowSearchPanel(true);
            VmFoundAdv.GridControl.View.ShowSearchPanel(true);

            // Both handlers pass the same detail frame and found grid, so a choice from either
            // tree lands in the same place.
            VmFoundAdv.FoundChroseEventU += (s, e) => { InvDetailFoundOperate.FoundFromFoundAdv(InvDetailFrame, InvFound, e); };
            VmFoundCustomTree.FoundChroseEventU += (s, e) => { InvDetailFoundOperate.FoundFromCastum(InvDetailFrame, InvFound, e); };

            //初始化右侧定额库面板
            VmFoundCustomTree.LoadSourceFor();
        }
    }
}
