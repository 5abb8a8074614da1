/*
 * Bit flags with one bit per member from 1 to 128, so positions combine; for example, ToolBar |
 * Right is 5.
 */
using System;

namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// 工具条按钮附着位置：工具条本身，或表格行的菜单项
    /// </summary>
    [Flags]
    public enum AttachType
    {
        ToolBar = 1,
        Item = 1 << 1,
        Right = 1 << 2,
        Ribbon_ItemValue = 1 << 3,
        Bottom = 1 << 4,
        Attach_OtherView = 1 << 5,
        Horizontal = 1 << 6,
        Vertical = 1 << 7
    }
}
