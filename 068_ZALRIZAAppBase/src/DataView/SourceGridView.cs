/*
 * Row view of a grid frame that asks the frame's grid control to reload its data after refreshing
 * itself.
 */
using System.Collections.Generic;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// 表格框架的行视图：刷新后通知框架的表格重读数据
    /// </summary>
    public class SourceGridView<T> : SourceCollection<T>.SourceView
    {
        protected FrameViewCore frameView;

        public SourceGridView(IEnumerable<T> collection, FrameViewCore frameView) : base(collection)
        {
            this.frameView = frameView;
        }

        public override void Refresh()
        {
            // While refresh is deferred, neither the view nor the grid is refreshed.
            if (UseDeferRefresh)
                return;
            base.Refresh();
            frameView?.GridControl?.RefreshData();
        }
    }
}
