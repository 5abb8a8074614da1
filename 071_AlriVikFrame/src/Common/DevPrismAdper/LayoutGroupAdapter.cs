/*
 * Maps a Prism region onto a DevExpress LayoutGroup and provides the Wrap step that
 * DocumentGroupAdapter also uses. Layout items are added as they are; any other view gets the
 * supplied panel, with its caption taken from IPanelInfo.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Prism;
using Prism.Regions;

namespace AlriVik.Frame.Common.DevPrismAdper
{
    /// <summary>
    /// 布局组区域：布局项直接加入，其他视图放入新的LayoutPanel
    /// </summary>
    public class LayoutGroupAdapter : IRegionAdapter
    {
        public IRegion Initialize(object regionTarget, string regionName)
        {
            var region = new Region { Name = regionName };
            region.ViewAdded += (s, view) => ((LayoutGroup)regionTarget).Add(Wrap(view, new LayoutPanel()));
            return region;
        }

        /// <summary> 布局项原样返回，其他视图作为panel的内容，标题取自IPanelInfo </summary>
        internal static BaseLayoutItem Wrap(object view, LayoutPanel panel)
        {
            // In this case the supplied panel is not used and is simply discarded.
            if (view is BaseLayoutItem item) return item;
            panel.Content = view;
            panel.Caption = (view as IPanelInfo)?.GetPanelCaption();
            return panel;
        }
    }
}
