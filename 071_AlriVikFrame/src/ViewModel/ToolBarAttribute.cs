using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Utils;
using MahApps.Metro.IconPacks;
using System;
using System.Windows;
using System.Windows.Media;
using AlriVik.Common.Attribute;

namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// One attribute is used both for a class (its Operations mask picks the standard buttons) and
    /// for a property (the single operation it serves, or None for a custom item).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = true)]
    public class ToolBarAttribute : FieldAttribute
    {

        /// <summary>
        /// 操作标识
        /// </summary>
        public readonly Operations Operations;
        public ToolBarAttribute(Operations operations = Operations.None, string DisplayName = null, double ODR = 1000)
        {
            Operations = operations;
            base.DisplayName = DisplayName;
            this.ODR = ODR;
        }

        /// <summary>
        /// 附加控制
        /// </summary>
        public AttachType AttachWho { get; set; } = AttachType.ToolBar;
        /// <summary>
        /// Zero or less keeps the control's default width.
        /// </summary>
        public int EditWidth { get; set; }
        /// <summary>
        /// 对齐方式
        /// </summary>
        public BarItemAlignment Alignment { get; set; } = BarItemAlignment.Default;
        /// <summary>
        /// 提示文本
        /// </summary>
        public string Tip { get; set; }

        /// <summary>
        /// Material图标
        /// </summary>
        public PackIconMaterialKind Kind { get; set; } = PackIconMaterialKind.None;


        /// <summary>
        /// Used only when Kind is set; items with no icon are forced to ContentAndGlyph.
        /// </summary>
        public BarItemDisplayMode DisplayMode { get; set; } = BarItemDisplayMode.Default;

        public SolidColorBrush Brushe { get; set; }
        /// <summary>
        /// 添加分割
        /// </summary>
        public bool AddSeparator { get; set; } = false;

        /// <summary>
        /// 横向优先级，数值越小越靠左边
        /// </summary>
        public double ODR { get; set; }

        /// <summary>
        /// 父容器名称
        /// </summary>
        public string Parent { get; set; }

        /// <summary>
        /// Set by the module bars (always 1000); nothing in the frame reads it yet.
        /// </summary>
        public int Distance { get; set; }

    }
}
