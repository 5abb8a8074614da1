/*
 * Registers which Prism region adapter serves each control type. A region declared on a DevExpress
 * DocumentGroup, LayoutPanel or LayoutGroup, or on a WPF ContentControl or ItemsControl, then gets
 * its views placed in the way that control's adapter handles them.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Docking;
using Prism.Ioc;
using Prism.Regions;

namespace AlriVik.Frame.Common.DevPrismAdper
{
    /// <summary>
    /// 区域适配器注册：DevExpress停靠控件与WPF内容/列表控件
    /// </summary>
    public static class AdapterHelper
    {
        public static void ConfigureRegionAdapterMappings(IContainerProvider Container, RegionAdapterMappings regionAdapterMappings)
        {
            regionAdapterMappings.RegisterMapping(typeof(DocumentGroup), new DocumentGroupAdapter());
            regionAdapterMappings.RegisterMapping(typeof(LayoutPanel), new ContentControlAdapter());
            regionAdapterMappings.RegisterMapping(typeof(LayoutGroup), new LayoutGroupAdapter());
            regionAdapterMappings.RegisterMapping(typeof(ContentControl), new ContentControlAdapter());
            regionAdapterMappings.RegisterMapping(typeof(ItemsControl), new ItemsControlAdapter());
        }
    }
}
