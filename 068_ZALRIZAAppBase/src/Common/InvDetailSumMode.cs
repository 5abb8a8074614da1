/*
 * Whether a sub-inventory's quantity calculation includes the parent's quantity; Default includes
 * it.
 */
using System.ComponentModel;

namespace ZALRIZA.AppBase.Common
{
    /// <summary>
    /// 计算下级清单数量的方式
    /// </summary>
    public enum InvDetailSumMode
    {
        [Description("计算父节中的数量")]
        Default,
        [Description("不计算父节中的数量")]
        IgnoreAmount
    }
}
