/*
 * Builds the custom-foundation page as three linked frames: a tree, a master grid of FCFoundation
 * filtered by the focused tree node, and a detail grid of FCFoundationDetail filtered by the
 * focused master. Filters and sort are attached before the tree loads, so the first focus already
 * shows matching rows.
 */
using System.ComponentModel;
using Unity;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.FoundCustom
{
    public class FoundCustomMainPageViewModel : PageViewModel
    {
        public FrameFCFoundationTree FrameFoundationTree { get; set; }
        public FrameMaster FrameFoundation { get; set; }
        public FoundCustomMainPageViewModel(IUnityContainer Container) : base(Container)
        {
            //总表
            FrameFoundationTree = new FrameFCFoundationTree(FrameFCFoundationTree.ViewTpey.Curd);
            FrameFoundationTree.UseComponent(new ToolBarFTree(Container), new CRUDFoundationTree(), Container);
            //自编概算
            FrameFoundation = new FrameMaster(FrameFoundationTree).UseComponent(
                new ToolBarFoundCustomiFoundation(Container, FrameFoundationTree),
                new CRUDFoundation(), Container) as FrameMaster;
            //自编概算明细
            FrameFoundation.FrameDetail.UseComponent(new ToolBarFoundationDetail(Container), new CRUDFoundationDetail(), Container);
            // When no tree node is focused, the comparison is made against null.
            SourceViewEx.SetItemFilter<FCFoundation>(FrameFoundation.DataSource, m => m.FoundationTreeID == FrameFoundationTree.FocusedValue?.ID);
            SourceViewEx.SetItemFilter<FCFoundationDetail>(FrameFoundation.FrameDetail.DataSource, m => m.FCFoundationID == FrameFoundation.FocusedValue?.ID);
            SourceViewEx.SetItemSort<FCFoundationDetail>(FrameFoundation.FrameDetail.DataSource, m => m.GljType, "GljType", ListSortDirection.Ascending);
            // Loading and then focusing the tree changes its focused row. FrameMaster answers that
            // change by refreshing and refocusing the master grid.
            FrameFoundationTree.LoadSourceFor();
            FrameFoundationTree.SetFocused();
        }
    }
}
