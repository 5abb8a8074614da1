/*
 * Toolbar for tree data views, tagged with the Operations.上移下移 set. Its public DelegateCommand
 * properties carry ToolBar attributes that give each button its caption, tooltip, icon and ODR
 * position. sub_Expand serves as the parent of five expand items. Every command is null until
 * something assigns it.
 */
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using AlriVik.Common.Attribute;
using Unity;
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using Prism.Commands;


namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// The class-level attribute selects the 上移下移 operation set for this bar.
    /// </summary>
    [ToolBar(Operations.上移下移)]
    public class TreeToolBar : DataBar
    {
        /// <summary>
        /// Returns the same fixed name as DataBar, and setting it stores the value on the base
        /// without changing what is read back.
        /// </summary>
        public override string Name { get => "TreeToolBar"; set => base.Name = value; }

        public TreeToolBar(IUnityContainer Container) : base(Container)
        {
            // Sets the same text that the DataBar constructor already set.
            SearchTip = "请输入";
        }

        /// <summary>
        /// ODR values 100.11 to 100.15 keep the five editing commands together in this order, after
        /// a separator. The expand menu at 200.1 follows them. The tree's CRUD (TreeCRUD.ComponentInit)
        /// assigns the commands, unless the bar sets its own.
        /// </summary>
        [ToolBar(DisplayName = "插下级", Tip = "以当前条目做为父级，并在其下级插入一条新数据", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.Plus, AddSeparator = true, ODR = 100.11)]
        public DelegateCommand CreateChildCommand { get; set; }

        /// <summary>
        /// OrderUp and OrderDown sit at positions 100.12 and 100.13, between creating a child and
        /// the level changes.
        /// </summary>
        [ToolBar(DisplayName = "上移", Tip = "将当前条目向上移动，快捷键：(Ctrl+↑)", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.ArrowUp, ODR = 100.12)]
        public DelegateCommand OrderUp { get; set; }

        [ToolBar(DisplayName = "下移", Tip = "将当前条目向下移动，快捷键：(Ctrl+↓)", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.ArrowDown, ODR = 100.13)]
        public DelegateCommand OrderDown { get; set; }

        /// <summary>
        /// LiveUPCommand and LiveDownCommand move the current entry up or down one tree level;
        /// their names stand as written.
        /// </summary>
        [ToolBar(DisplayName = "升级", Tip = "将当前条目在树形结构中上升一级，快捷键：(Ctrl+←)", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.ChevronUp, ODR = 100.14)]
        public DelegateCommand LiveUPCommand { get; set; }

        [ToolBar(DisplayName = "降级", Tip = "将当前条目在树形结构中下降一级，快捷键：(Ctrl+→)", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.ChevronDown, ODR = 100.15)]
        public DelegateCommand LiveDownCommand { get; set; }

        /// <summary>
        /// The menu header for expanding. Its Field attribute marks it FieldControlType.Manual, and
        /// the five items below name it as their Parent.
        /// </summary>
        [ToolBar(DisplayName = "折叠", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.ChartGantt, ODR = 200.1)]
        [Field(FieldControlType = FieldControlType.Manual)]
        public DelegateCommand sub_Expand { get; set; }

        /// <summary>
        /// Parent uses nameof, so renaming sub_Expand keeps this link valid. The child items set no
        /// ODR.
        /// </summary>
        [ToolBar(DisplayName = "第1级", Parent = nameof(sub_Expand), Kind = PackIconMaterialKind.ChartGantt)]
        public DelegateCommand Expand1 { get; set; }

        [ToolBar(DisplayName = "第2级", Parent = nameof(sub_Expand), Kind = PackIconMaterialKind.ChartGantt)]
        public DelegateCommand Expand2 { get; set; }

        [ToolBar(DisplayName = "第3级", Parent = nameof(sub_Expand), Kind = PackIconMaterialKind.ChartGantt)]
        public DelegateCommand Expand3 { get; set; }

        [ToolBar(DisplayName = "第4级", Parent = nameof(sub_Expand), Kind = PackIconMaterialKind.ChartGantt)]
        public DelegateCommand Expand4 { get; set; }

        /// <summary>
        /// The last child of sub_Expand, after the four fixed depth levels.
        /// </summary>
        [ToolBar(DisplayName = "展开所有", Parent = nameof(sub_Expand), Kind = PackIconMaterialKind.ChartGantt)]
        public DelegateCommand ExpandAll { get; set; }


    }
}
