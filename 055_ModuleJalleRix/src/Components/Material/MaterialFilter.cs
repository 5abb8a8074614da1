/*
 * Lists material filter choices; each member's Description attribute holds its display label.
 */
using System.ComponentModel;

namespace Module.JalleRix.Components.Material
{
    public enum MaterialFilter
    {
        /// <summary>
        /// Zero is the enum default, so an unassigned MaterialFilter reads as None.
        /// </summary>
        [Description("全部")]
        None =0,
        /// <summary>
        /// Later members count on from None, so Inventory is 1 and User is 9; inserting a member
        /// shifts every later value.
        /// </summary>
        [Description("清单")]
        Inventory,
        [Description("机械")]
        Machine ,
        [Description("混凝土")]
        Assort,
        [Description("中间单价")]
        Semi,
        [Description("有单价")]
        PiceNotZerro ,
        [Description("主材")]
        IsMainMaterial ,
        [Description("甲供")]
        MasterGive,
        [Description("电风水")]
        DFS ,
        [Description("我添加的")]
        User
    }
}
