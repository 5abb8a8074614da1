/*
 * Keys that identify help topics, one per named work area.
 */
namespace ZALRIZA.AppBase.Common
{
    public enum HelpKey
    {
        清单套价,
        清单导入,
        主材计算公式,
        配合比换算,
        取费管理,
        人工管理
    }
}
