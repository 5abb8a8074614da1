/*
 * Lists machine filter choices, each with a Description attribute carrying its display label.
 */
using System.ComponentModel;

namespace Module.JalleRix.Components.Machine
{
    public enum MachineFilter
    {
        [Description("全部")]
        None = 0,
        /// <summary>
        /// Members after None number upward in order: Used is 1 and User is 5.
        /// </summary>
        [Description("用到的")]
        Used,
        [Description("清单")]
        Inventory,
        [Description("中间单价")]
        Semi,
        [Description("电风水")]
        DFS,
        [Description("我添加的")]
        User
    }
}
