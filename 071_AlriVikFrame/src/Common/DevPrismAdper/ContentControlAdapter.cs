/*
 * Connects a Prism region to a content control: each view added to the region replaces the
 * control's Content, so the latest view is shown.
 */
using System.Windows.Controls;
using Prism.Regions;

namespace AlriVik.Frame.Common.DevPrismAdper
{
    /// <summary>
    /// 内容控件区域：显示最后加入的视图
    /// </summary>
    public class ContentControlAdapter : IRegionAdapter
    {
        public IRegion Initialize(object regionTarget, string regionName)
        {
            var region = new Region { Name = regionName };
            // The target is cast at each add, so a target of another type fails only when the
            // first view arrives.
            region.ViewAdded += (s, view) => ((ContentControl)regionTarget).Content = view;
            return region;
        }
    }
}
