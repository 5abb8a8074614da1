/*
 * Maps a Prism region onto an ItemsControl: each view added to the region is appended to the
 * control's Items, in the order the views arrive.
 */
using System.Windows.Controls;
using Prism.Regions;

namespace AlriVik.Frame.Common.DevPrismAdper
{
    /// <summary>
    /// 列表控件区域：每个视图为一项
    /// </summary>
    public class ItemsControlAdapter : IRegionAdapter
    {
        public IRegion Initialize(object regionTarget, string regionName)
        {
            var region = new Region { Name = regionName };
            region.ViewAdded += (s, view) => ((ItemsControl)regionTarget).Items.Add(view);
            return region;
        }
    }
}
