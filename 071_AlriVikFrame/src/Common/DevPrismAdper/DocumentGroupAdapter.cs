/*
 * Maps a Prism region onto a DevExpress DocumentGroup: each added view is wrapped as a document
 * page through LayoutGroupAdapter.Wrap, added, and selected.
 */
using DevExpress.Xpf.Docking;
using Prism.Regions;

namespace AlriVik.Frame.Common.DevPrismAdper
{
    /// <summary>
    /// 文档组区域：每个视图为一个文档页，新加入的页被选中
    /// </summary>
    public class DocumentGroupAdapter : IRegionAdapter
    {
        public IRegion Initialize(object regionTarget, string regionName)
        {
            var group = (DocumentGroup)regionTarget;
            var region = new Region { Name = regionName };
            region.ViewAdded += (s, view) =>
            {
                group.Add(LayoutGroupAdapter.Wrap(view, new DocumentPanel()));
                // The new page is the last item, so with three pages already open, index 3 is
                // selected.
                group.SelectedTabIndex = group.Items.Count - 1;
            };
            return region;
        }
    }
}
