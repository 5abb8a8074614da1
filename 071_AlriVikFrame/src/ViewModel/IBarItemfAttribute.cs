/*
 * Pairs a DevExpress bar item with the ToolBarAttribute that describes it, so the toolbar can
 * filter, order and relabel its items.
 */
using DevExpress.Xpf.Bars;
using Prism.Commands;
using Unity;
using AlriVik.Common.Attribute;
using AlriVik.Infrastucture;
using AlriVik.Infrastucture.Interface;
using AlriVik.Resource;
using MahApps.Metro.IconPacks;

namespace AlriVik.Frame.ViewModel
{
    /// <summary> 菜单 </summary>
    [System.Diagnostics.DebuggerDisplay("{ToolBarAttribute}")]
    public class IBarItemfAttribute
    {
        public BarItem Bar { get; set; }
        public ToolBarAttribute ToolBarAttribute { get; set; }
    }

}
